/*
 * Reports whether an object has a public string property, named with the given prefix, whose value
 * is null or empty.
 */
using System;
using System.Linq;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class PropertiesHelper : IPropertiesHelper
    {
        public bool IsAnyNullOrEmpty(object obj, string opt)
        {
            // An empty prefix returns false without inspecting the object.
            if (string.IsNullOrEmpty(opt))
            {
                return false;
            }
            
            // If no property matches, the list is empty and the result is false.
            return obj.GetType()
                .GetProperties()
                .Where(p => p.PropertyType == typeof(string) && p.Name.StartsWith(opt))
                .Select(optionalProperty => (string) optionalProperty.GetValue(obj))
                .Select(value => !string.IsNullOrEmpty(value)).ToList()
                .Contains(false);
        }
    }
}
