// Stand-in for the workflow runtime System.Activities, which this platform lacks: just enough of
// its API for the activities and the example to run, one activity at a time.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace System.Activities
{
    public abstract class Activity
    {
        /// <summary>
        /// The body is empty here. In System.Activities the base implementation discovers the
        /// activity's public argument properties by reflection; this stub does that in
        /// WorkflowInvoker.Invoke instead.
        /// </summary>
        protected internal virtual void CacheMetadata(CodeActivityMetadata metadata) { }

        internal abstract void Run(AsyncCodeActivityContext context);
    }

    public abstract class CodeActivity : Activity
    {
        protected abstract void Execute(CodeActivityContext context);

        internal override void Run(AsyncCodeActivityContext context) => Execute(context);
    }

    public abstract class AsyncCodeActivity : Activity
    {
        protected abstract IAsyncResult BeginExecute(AsyncCodeActivityContext context, AsyncCallback callback, object state);

        protected abstract void EndExecute(AsyncCodeActivityContext context, IAsyncResult result);

        internal override void Run(AsyncCodeActivityContext context)
        {
            // The callback is a no-op, so completion is seen only by blocking on the wait handle.
            // The System.Activities runtime instead waits for the callback before calling
            // EndExecute, without blocking a thread.
            var result = BeginExecute(context, _ => { }, null);
            result.AsyncWaitHandle.WaitOne();
            EndExecute(context, result);
        }
    }

    public class ActivityContext
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public WorkflowDataContext DataContext => new WorkflowDataContext(Values);
    }

    public class CodeActivityContext : ActivityContext { }

    public class AsyncCodeActivityContext : CodeActivityContext
    {
        public object UserState { get; set; }
    }

    public class WorkflowDataContext : CustomTypeDescriptor
    {
        readonly Dictionary<string, object> values;

        internal WorkflowDataContext(Dictionary<string, object> values) => this.values = values;

        public override PropertyDescriptorCollection GetProperties() =>
            new PropertyDescriptorCollection(values.Keys.Select(name => new ArgumentDescriptor(name)).ToArray());

        class ArgumentDescriptor : PropertyDescriptor
        {
            public ArgumentDescriptor(string name) : base(name, null) { }

            public override object GetValue(object component) => ((WorkflowDataContext)component).values[Name];
            public override void SetValue(object component, object value) => throw new NotSupportedException();
            public override bool CanResetValue(object component) => false;
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) => false;
            public override Type ComponentType => typeof(WorkflowDataContext);
            public override Type PropertyType => typeof(object);
            public override bool IsReadOnly => true;
        }
    }

    public abstract class Argument
    {
        internal string Name;
        internal object Constant;
    }

    public class InArgument<T> : Argument
    {
        public InArgument() { }

        public InArgument(T constValue) => Constant = constValue;

        public static implicit operator InArgument<T>(T constValue) => new InArgument<T>(constValue);

        public T Get(ActivityContext context) => context.Values[Name] is T value ? value : default;
    }

    public class OutArgument<T> : Argument
    {
        public void Set(ActivityContext context, T value) => context.Values[Name] = value;
    }

    public class CodeActivityMetadata
    {
        internal readonly List<string> Errors = new List<string>();

        public void AddValidationError(string validationErrorMessage) => Errors.Add(validationErrorMessage);
    }

    public class InvalidWorkflowException : Exception
    {
        public InvalidWorkflowException(string message) : base(message) { }
    }

    public static class WorkflowInvoker
    {
        public static IDictionary<string, object> Invoke(Activity workflow)
        {
            var metadata = new CodeActivityMetadata();
            workflow.CacheMetadata(metadata);
            if (metadata.Errors.Count > 0) throw new InvalidWorkflowException(string.Join(Environment.NewLine, metadata.Errors));

            var context = new AsyncCodeActivityContext();
            var arguments = workflow.GetType().GetProperties().Where(p => typeof(Argument).IsAssignableFrom(p.PropertyType)).ToList();
            foreach (var property in arguments)
            {
                var argument = (Argument)(property.GetValue(workflow) ?? Activator.CreateInstance(property.PropertyType));
                property.SetValue(workflow, argument);
                argument.Name = property.Name;
                context.Values[property.Name] = argument.Constant;
            }
            workflow.Run(context);
            return arguments.Where(p => p.PropertyType.GetGenericTypeDefinition() == typeof(OutArgument<>))
                .ToDictionary(p => p.Name, p => context.Values[p.Name]);
        }
    }
}
