/*
 * Caches each type's runtime properties in a static concurrent dictionary so reflection usually
 * runs once per type; null gives an empty sequence.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace VellaTix.Sdk.Portable.Mapper
{
    public static class PropertyProvider
    {
        private static readonly ConcurrentDictionary<Type, IEnumerable<PropertyInfo>> cache =
            new ConcurrentDictionary<Type, IEnumerable<PropertyInfo>>();

        public static IEnumerable<PropertyInfo> GetAllProperties(Type type)
        {
            if (type == null) return Enumerable.Empty<PropertyInfo>();

            if (cache.TryGetValue(type, out var result)) return result;

            var properties = RuntimeReflectionExtensions.GetRuntimeProperties(type);
            // If another thread cached the type first, TryAdd keeps that entry; this call still
            // returns its own list.
            cache.TryAdd(type, properties);

            return properties;
        }
    }
}
