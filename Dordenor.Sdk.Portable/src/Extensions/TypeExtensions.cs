/*
 * Tells whether a type is a built-in numeric type, treating Nullable<T> as its underlying T; e.g.
 * int? counts as numeric, while bool, char and enums do not.
 */
using System;
using System.Collections.Generic;

namespace Dordenor.Sdk.Portable.Extensions
{
    public static class TypeExtensions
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
