/*
 * Keeps per-execution state in the async context's UserState and reads data-context properties by
 * name. Each getter casts with `as`, so a mismatched type yields null.
 */
using System.Activities;

namespace UiPath.Shared.Activities.Contracts
{
    public class BaseChildActivity : IBaseChildActivity
    {
        public U GetFromUserState<U>(AsyncCodeActivityContext context) where U : class
        {
            return context.UserState as U;
        }

        public void SetToUserState<U>(AsyncCodeActivityContext context, U value) where U : class
        {
            context.UserState = value;
        }
        
        public virtual U GetFromContext<U>(ActivityContext context, string propertyName)
            where U : class
        {
            // The property is found by its name and read from this same data context.
            return context.DataContext.GetProperties()[propertyName].GetValue(context.DataContext) as U;

        }
    }
}
