// Stand-in for the Windows shell's Shell32 COM object, which this platform lacks: MinimizeAll counts
// its calls instead of minimizing the windows.
namespace Shell32
{
    public class Shell
    {
        public static int MinimizeAllCalls;

        public void MinimizeAll() => MinimizeAllCalls++;
    }
}
