#:project ../001_UiPath/src/BRIRENIA/Ping_Activity/Activities
using System.Activities;
using BRIRENIA.Ping_Activity.Activities;

foreach (var host in args)
{
    var outputs = WorkflowInvoker.Invoke(new Ping_Activity { HostOrIPAddress = host });
    Console.WriteLine($"{host}: {outputs["ConnectionStatus"]}");
    foreach (var entry in (Dictionary<string, string>)outputs["PingInfo"])
        Console.WriteLine($"  {entry.Key} {entry.Value}");
}
