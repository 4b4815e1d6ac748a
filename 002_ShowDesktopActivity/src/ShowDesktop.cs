/*
 * A workflow step that, when run, minimizes the open windows through the Windows Shell COM object
 * and returns no value.
 */
using System.Activities;

namespace ShowDesktopActivity
{
    public class ShowDesktop : CodeActivity
    {
        protected override void Execute(CodeActivityContext context)
        {
            Shell32.Shell shell = new Shell32.Shell();
            shell.MinimizeAll();
        }

        /*
        Prerequisites: Add Shell32 assembly to references.
        */
    }
}
