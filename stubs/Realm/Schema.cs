// Stand-in for Realm .NET (Realms.Schema): what the store knows of a model class.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Realms.Schema
{
    public class ObjectSchema
    {
        private static readonly ConcurrentDictionary<Type, ObjectSchema> Cache = new();

        private ObjectSchema(Type type)
        {
            Type = type;
            // Getter-only and computed public properties are listed too, whereas Realm persists
            // only auto-properties with a setter, plus collections.
            var props = type.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => p.GetIndexParameters().Length == 0 && p.DeclaringType != typeof(RealmObjectBase)
                            && p.GetCustomAttribute<IgnoredAttribute>() == null)
                .ToList();
            PrimaryKeyProperty = props.FirstOrDefault(p => p.GetCustomAttribute<PrimaryKeyAttribute>() != null);
            Properties = props;
        }

        public Type Type { get; }

        public string Name => Type.Name;

        public PropertyInfo PrimaryKeyProperty { get; }

        public IReadOnlyList<PropertyInfo> Properties { get; }

        public static ObjectSchema FromType(Type type) => Cache.GetOrAdd(type, t => new ObjectSchema(t));
    }
}
