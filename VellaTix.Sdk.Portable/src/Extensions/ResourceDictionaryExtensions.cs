/*
 * Reads a typed value from a string-keyed object dictionary, returning default(T) when the
 * dictionary is null, the key is absent or the stored value has another type.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Portable.Extensions
{
    public static class ResourceDictionaryExtensions
    {
        public static T GetResourceOrDefault<T>(this IDictionary<string, object> resourceDictionary, string key)
        {
            T value = default(T);

            if(resourceDictionary == null)
            {
                return value;
            }

            if(resourceDictionary.TryGetValue(key, out object resource))
            {
                // A pattern match is used instead of a cast, so a stored value of the wrong type
                // gives default(T) rather than an invalid cast exception.
                if(resource is T expectedType)
                {
                    value = expectedType;
                }
            }

            return value;
        }
    }
}
