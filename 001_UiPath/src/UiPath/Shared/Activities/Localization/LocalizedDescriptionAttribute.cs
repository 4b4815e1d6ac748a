/*
 * Supplies a designer description, looked up once by resource name in SharedResources; an unknown
 * name yields null.
 */
using System.ComponentModel;
using UiPath.Shared.Localization;

namespace UiPath.Shared.Activities.Localization
{
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        public LocalizedDescriptionAttribute(string resourceName) : base(SharedResources.ResourceManager.GetString(resourceName))
        {
        }
    }
}
