using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autofac.Features.Indexed;

namespace VellaTix.Sdk.Portable.Extensions
{
    /// <summary>
    /// Turns an Autofac keyed index into a dictionary of the services registered under the keys.
    /// </summary>
    public static class IndexExtensions
    {
        /// <summary>
        /// One entry per value of the enum key that has a service registered.
        /// </summary>
        public static Dictionary<TKey, TValue> ToDictionary<TKey, TValue>(this IIndex<TKey, TValue> index)
            where TKey : struct, Enum
        {
            var result = new Dictionary<TKey, TValue>();
            foreach (var key in Enum.GetValues(typeof(TKey)).Cast<TKey>())
            {
                if (index.TryGetValue(key, out var value))
                {
                    result[key] = value;
                }
            }

            return result;
        }

        /// <summary>
        /// One entry per public string constant of <paramref name="keysType"/> (and its nested
        /// classes) that has a service registered under its value.
        /// </summary>
        public static Dictionary<string, TValue> ToDictionary<TValue>(this IIndex<string, TValue> index, Type keysType)
        {
            var result = new Dictionary<string, TValue>();
            foreach (var key in GetStringConstants(keysType))
            {
                if (index.TryGetValue(key, out var value))
                {
                    result[key] = value;
                }
            }

            return result;
        }

        private static IEnumerable<string> GetStringConstants(Type type)
        {
            var constants = type.GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.IsLiteral && f.FieldType == typeof(string))
                .Select(f => (string)f.GetRawConstantValue());

            return constants.Concat(type.GetNestedTypes(BindingFlags.Public).SelectMany(GetStringConstants));
        }
    }
}
