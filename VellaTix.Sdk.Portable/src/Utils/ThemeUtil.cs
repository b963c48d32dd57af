/*
 * Exposes a settable light-theme flag whose initial value comes from the boolean resource
 * "IsLightTheme".
 */
using System;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Infrastructure;

namespace VellaTix.Sdk.Portable.Utils
{
    public static class ThemeUtil
    {
        private static readonly Lazy<bool> IsLightThemeLazy = new Lazy<bool>(()=> ResourcesProxy.Resources.GetResourceOrDefault<bool>("IsLightTheme"));
        /// <summary>
        /// Reading Value in this initializer evaluates the Lazy when the class is initialized, so
        /// the resource is read once then; assigning the property later overrides it.
        /// </summary>
        public static bool IsLightTheme { get; set; } = IsLightThemeLazy.Value;
    }
}
