/*
 * Adapts a Task-based activity body to the begin/end async pattern. BeginExecute starts
 * ExecuteAsync and returns its task as the IAsyncResult. EndExecute waits on that task and applies
 * the action it returns to the context.
 */
using System;
using System.Activities;
using System.Threading;
using System.Threading.Tasks;

namespace UiPath.Shared.Activities
{
    public abstract class ContinuableAsyncCodeActivity : AsyncCodeActivity
    {
        public abstract InArgument<bool> ContinueOnError { get; set; }

        protected abstract Task<Action<AsyncCodeActivityContext>> ExecuteAsync(AsyncCodeActivityContext context, CancellationToken cancellationToken);

        protected override IAsyncResult BeginExecute(AsyncCodeActivityContext context, AsyncCallback callback, object state)
        {
            var task = ExecuteAsync(context, CancellationToken.None);
            task.ContinueWith(t => callback(t));
            return task;
        }

        protected override void EndExecute(AsyncCodeActivityContext context, IAsyncResult result)
        {
            // Catches faults from the task and from the returned action alike, but only when
            // ContinueOnError reads true.
            try
            {
                ((Task<Action<AsyncCodeActivityContext>>)result).GetAwaiter().GetResult()(context);
            }
            catch (Exception) when (ContinueOnError.Get(context))
            {
            }
        }
    }
}
