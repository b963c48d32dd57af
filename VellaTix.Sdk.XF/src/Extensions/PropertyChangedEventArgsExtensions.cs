/*
 * Lets property-changed handlers test an event against BindableProperty objects by comparing
 * property names as exact strings.
 */
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Extensions
{
    public static class PropertyChangedEventArgsExtensions
    {
        public static bool Is(this PropertyChangedEventArgs args, BindableProperty property)
        {
            return args.PropertyName == property.PropertyName;
        }

        public static bool IsOneOf(this PropertyChangedEventArgs args, params BindableProperty[] properties)
        {
            // With no properties passed, IsOneOf returns false.
            return properties.Any(p => p.PropertyName == args.PropertyName);
        }
    }
}
