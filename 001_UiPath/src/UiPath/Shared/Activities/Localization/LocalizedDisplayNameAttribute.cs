/*
 * Supplies a designer display name, looked up once by resource name in SharedResources; an unknown
 * name yields null.
 */
using System.ComponentModel;
using UiPath.Shared.Localization;

namespace UiPath.Shared.Activities.Localization
{
    public class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        public LocalizedDisplayNameAttribute(string resourceName) : base(SharedResources.ResourceManager.GetString(resourceName))
        {
        }
    }
}
