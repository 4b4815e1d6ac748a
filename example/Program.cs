/*
 * Pings each host named on the command line and prints its connection status and ping details. It
 * then runs ShowDesktop and prints how often Shell32's MinimizeAll was called.
 */
#:project ../001_UiPath/src/BRIRENIA/Ping_Activity/Activities
#:project ../002_ShowDesktopActivity/src
using System.Activities;
using BRIRENIA.Ping_Activity.Activities;
using ShowDesktopActivity;

foreach (var host in args)
{
    var outputs = WorkflowInvoker.Invoke(new Ping_Activity { HostOrIPAddress = host });
    Console.WriteLine($"{host}: {outputs["ConnectionStatus"]}");
    foreach (var entry in (Dictionary<string, string>)outputs["PingInfo"])
        Console.WriteLine($"  {entry.Key} {entry.Value}");
}

WorkflowInvoker.Invoke(new ShowDesktop());
Console.WriteLine($"Shell32.Shell.MinimizeAll was called {Shell32.Shell.MinimizeAllCalls} time(s).");
