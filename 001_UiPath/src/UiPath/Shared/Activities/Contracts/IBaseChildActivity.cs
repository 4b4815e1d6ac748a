using System.Activities;

namespace UiPath.Shared.Activities.Contracts
{
    /// <summary>
    /// Contract for child activities that keep state between the start and end of an async
    /// activity. State goes through the context passed in, not through fields, so each execution of
    /// the activity has its own value.
    /// </summary>
    public interface IBaseChildActivity
    {
        /// <summary>
        /// Gets the instance of a certain type by property name from the data context.
        /// </summary>
        T GetFromContext<T>(ActivityContext context, string propertyName) where T : class;

        /// <summary>
        /// Gets a value from the AsyncCodeActivityContext's UserState. 
        /// Typically, this is used to store state variables of an AsyncCodeActivity.
        /// </summary>
        /// <typeparam name="T"> The value type.</typeparam>
        /// <param name="context"> The context which is provided by the ExecuteAsync method.</param>
        T GetFromUserState<T>(AsyncCodeActivityContext context) where T: class;

        /// <summary>
        /// Sets a value to the AsyncCodeActivityContext's UserState. 
        /// Typically, this is used to store state variables of an AsyncCodeActivity.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="context">The context which is provided by the ExecuteAsync method.</param>
        /// <param name="value">The value to set.</param>
        void SetToUserState<T>(AsyncCodeActivityContext context, T value) where T: class;
    }
}
