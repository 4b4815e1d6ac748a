/*
 * Runs each activity through WorkflowInvoker and checks its outputs. The cases are Ping_Activity's
 * status and info for good, empty, unresolvable and unbound hosts, its resource-backed designer
 * labels, ContinueOnError on a throwing activity, ShowDesktop's MinimizeAll call, and
 * BaseChildActivity carrying a value through the user state.
 */
using System.Activities;
using System.ComponentModel;
using System.Net.NetworkInformation;
using BRIRENIA.Ping_Activity.Activities;
using ShowDesktopActivity;
using UiPath.Shared.Activities;
using UiPath.Shared.Activities.Contracts;
using Xunit;

public class ActivityTests
{
    class FailingActivity : ContinuableAsyncCodeActivity
    {
        public override InArgument<bool> ContinueOnError { get; set; }

        /// <summary>
        /// Being async, the throw is captured in the returned task rather than raised from
        /// BeginExecute. It therefore surfaces in EndExecute's GetResult, where the ContinueOnError
        /// filter decides whether it propagates.
        /// </summary>
        protected override async Task<Action<AsyncCodeActivityContext>> ExecuteAsync(AsyncCodeActivityContext context, CancellationToken cancellationToken) =>
            throw new InvalidOperationException();
    }

    class EchoActivity : AsyncCodeActivity
    {
        readonly BaseChildActivity child = new BaseChildActivity();

        public InArgument<string> Text { get; set; }

        public OutArgument<string> Echo { get; set; }

        protected override IAsyncResult BeginExecute(AsyncCodeActivityContext context, AsyncCallback callback, object state)
        {
            // Saves the Text argument's value in the user state during BeginExecute so EndExecute
            // can read it back. The completed task lets the wait in Run return at once.
            child.SetToUserState(context, child.GetFromContext<string>(context, nameof(Text)));
            return Task.CompletedTask;
        }

        protected override void EndExecute(AsyncCodeActivityContext context, IAsyncResult result) =>
            Echo.Set(context, child.GetFromUserState<string>(context));
    }

    [Fact]
    public void PingSetsStatusAndInfo()
    {
        var outputs = WorkflowInvoker.Invoke(new Ping_Activity { HostOrIPAddress = "localhost" });

        Assert.Equal("Success", outputs["ConnectionStatus"]);
        var info = (Dictionary<string, string>)outputs["PingInfo"];
        Assert.Equal(new[] { "Ping Address", "Round Trip Time", "Buffer Size", "Time to live:" }, info.Keys);
        Assert.Equal(("127.0.0.1", "32"), (info["Ping Address"], info["Buffer Size"]));
    }

    [Fact]
    public void PingFailuresBecomeTheStatus()
    {
        Assert.Equal("ping needs a host or IP Address", WorkflowInvoker.Invoke(new Ping_Activity { HostOrIPAddress = "" })["ConnectionStatus"]);
        // The expected text comes from a direct Ping.Send to the same unresolvable host. This
        // shows the activity reports the PingException's own message as its status, not a fixed
        // string.
        Assert.Equal(Assert.Throws<PingException>(() => new Ping().Send("no-such-host.invalid")).Message,
            WorkflowInvoker.Invoke(new Ping_Activity { HostOrIPAddress = "no-such-host.invalid" })["ConnectionStatus"]);
    }

    [Fact]
    public void UnboundHostIsRefusedBeforeRunning()
    {
        Assert.Equal("HostOrIPAddress needs a value.", Assert.Throws<InvalidWorkflowException>(() => WorkflowInvoker.Invoke(new Ping_Activity())).Message);
    }

    [Fact]
    public void DesignerLabelsComeFromResources()
    {
        var attributes = TypeDescriptor.GetAttributes(typeof(Ping_Activity));
        Assert.Equal("Ping", ((DisplayNameAttribute)attributes[typeof(DisplayNameAttribute)]).DisplayName);
        Assert.Equal("Pings a host or IP address.", ((DescriptionAttribute)attributes[typeof(DescriptionAttribute)]).Description);
        var host = TypeDescriptor.GetProperties(typeof(Ping_Activity))["HostOrIPAddress"];
        Assert.Equal(("Host or IP address", "The host to ping.", "Input"), (host.DisplayName, host.Description, host.Category));
    }

    [Fact]
    public void FailureFaultsUnlessContinueOnError()
    {
        Assert.Throws<InvalidOperationException>(() => WorkflowInvoker.Invoke(new FailingActivity()));
        // With ContinueOnError true the same exception is swallowed, so the test passes simply by
        // Invoke returning.
        WorkflowInvoker.Invoke(new FailingActivity { ContinueOnError = true });
    }

    [Fact]
    public void ShowDesktopMinimizesAllWindows()
    {
        // MinimizeAllCalls is a static counter that other runs may already have raised, so the
        // check compares against the value read before the call.
        var calls = Shell32.Shell.MinimizeAllCalls;
        WorkflowInvoker.Invoke(new ShowDesktop());
        Assert.Equal(calls + 1, Shell32.Shell.MinimizeAllCalls);
    }

    [Fact]
    public void BaseChildActivityKeepsAnArgumentThroughTheRun()
    {
        Assert.Equal("hello", WorkflowInvoker.Invoke(new EchoActivity { Text = "hello" })["Echo"]);
    }
}
