using Xamarin.Forms;

namespace VellaTix.Sdk.Portable.Infrastructure
{
    /// <summary>
    /// The resources the SDK reads sizes and settings from: the application's resources unless
    /// others are set.
    /// </summary>
    public static class ResourcesProxy
    {
        private static ResourceDictionary resources;

        public static ResourceDictionary Resources
        {
            get => resources ?? Application.Current?.Resources;
            set => resources = value;
        }
    }
}
