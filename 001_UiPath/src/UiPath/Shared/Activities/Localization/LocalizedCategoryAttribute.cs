/*
 * Supplies a designer category, looked up by resource name in SharedResources when the attribute
 * is constructed.
 */
using System.ComponentModel;
using UiPath.Shared.Localization;

namespace UiPath.Shared.Activities.Localization
{
    public class LocalizedCategoryAttribute : CategoryAttribute
    {
        public LocalizedCategoryAttribute(string resourceName) : base(SharedResources.ResourceManager.GetString(resourceName))
        {
        }
    }
}
