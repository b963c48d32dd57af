/*
 * Reads a typed resource from Application.Current.Resources, ignoring the dictionary it is called
 * on; a missing application, missing key or wrong type returns default(T).
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Extensions
{
    public static class ResourceDictionaryExtensions
    {
        public static T TryGetResource<T>(this ResourceDictionary resourceDictionary, string key)
        {
            T value = default(T);

            if (Application.Current?.Resources is {} && Application.Current.Resources.TryGetValue(key, out var resource) && resource is T converter)
            {
                value = converter;
            }

            return value;
        }
    }
}
