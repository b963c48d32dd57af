using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.Portable.Extensions
{
    // The VellaTix copy of Dordenor.Sdk.Portable.Extensions.TypeExtensions (018), for the VellaTix mapper Profile;
    // internal, so that files importing both Extensions namespaces see one IsNumeric.
    internal static class TypeExtensions
    {
        // Cache numeric types. 
        private static HashSet<Type> numericTypes = new HashSet<Type>
        {
            typeof(int), typeof(double), typeof(decimal),
            typeof(long), typeof(short), typeof(sbyte),
            typeof(byte), typeof(ulong), typeof(ushort),
            typeof(uint), typeof(float)
        };

        public static bool IsNumeric(this Type type)
        {
            return numericTypes.Contains(Nullable.GetUnderlyingType(type) ?? type);
        }
    }
}
