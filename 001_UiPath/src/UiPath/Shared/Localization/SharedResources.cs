/*
 * Exposes the activity's resource strings under the shared localization namespace.
 */
using BRIRENIA.Ping_Activity.Activities.Properties;

namespace UiPath.Shared.Localization
{
    internal class SharedResources : Resources
    {
    }
}
