// Stand-in for Realm .NET (Realms.Realm, RealmConfiguration, Transaction): an in-memory object
// store. Every instance opened on the same configuration path shares one store for the run.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Realms.Exceptions;
using Realms.Schema;

namespace Realms
{
    public class RealmConfiguration
    {
        public RealmConfiguration(string optionalPath = null)
        {
            DatabasePath = string.IsNullOrEmpty(optionalPath) ? "default.realm" : optionalPath;
        }

        public string DatabasePath { get; }
    }

    public class Realm : IDisposable
    {
        private static readonly ConcurrentDictionary<string, Store> Stores = new();
        private readonly Store store;

        private Realm(RealmConfiguration config)
        {
            store = Stores.GetOrAdd(config.DatabasePath, _ => new Store());
        }

        public static Realm GetInstance(RealmConfiguration config = null) => new Realm(config ?? new RealmConfiguration());

        public T Find<T>(string primaryKey) where T : RealmObject => (T)store.Find(typeof(T), primaryKey);

        /// <summary>A live query: each enumeration reads the store as it is then.</summary>
        public IQueryable<T> All<T>() where T : RealmObject => store.Enumerate<T>().AsQueryable();

        public void Write(Action action)
        {
            using var transaction = BeginWrite();
            action();
            transaction.Commit();
        }

        public Transaction BeginWrite() => new Transaction(store);

        /// <summary>Removes every stored object of the type.</summary>
        public void RemoveAll<T>() where T : RealmObject => store.RemoveAll(typeof(T));

        /// <summary>
        /// Stores the object and the objects it links to. With update, an object whose primary
        /// key is already stored is copied onto the stored one, which is returned; without it,
        /// a repeated key raises RealmDuplicatePrimaryKeyValueException.
        /// </summary>
        public T Add<T>(T obj, bool update = false) where T : RealmObjectBase => (T)Add((RealmObjectBase)obj, update, new HashSet<RealmObjectBase>());

        /// <summary>Closes this handle; the store stays for the run.</summary>
        public void Dispose() { }

        /// <summary>
        /// No write transaction is needed here for Add or RemoveAll, whereas Realm throws when
        /// objects are added or removed outside one.
        /// </summary>
        private RealmObjectBase Add(RealmObjectBase obj, bool update, HashSet<RealmObjectBase> seen)
        {
            if (obj == null || !seen.Add(obj))
                return obj;
            var schema = ObjectSchema.FromType(obj.GetType());
            var target = obj;
            if (schema.PrimaryKeyProperty != null)
            {
                var existing = store.Find(obj.GetType(), schema.PrimaryKeyProperty.GetValue(obj));
                if (existing != null && !ReferenceEquals(existing, obj))
                {
                    if (!update)
                        throw new RealmDuplicatePrimaryKeyValueException($"An object of type {schema.Name} with this primary key is already stored.");
                    target = existing;
                }
            }

            // Linked objects are stored first, and links point at the stored copies.
            foreach (var property in schema.Properties)
            {
                var value = property.GetValue(obj);
                if (value is RealmObjectBase linked)
                {
                    var stored = Add(linked, update, seen);
                    if (!ReferenceEquals(stored, linked) && property.CanWrite)
                        property.SetValue(obj, stored);
                }
                else if (value is IList list && !(value is string))
                {
                    for (var i = 0; i < list.Count; i++)
                    {
                        if (list[i] is RealmObjectBase item)
                        {
                            var stored = Add(item, update, seen);
                            if (!ReferenceEquals(stored, item))
                                list[i] = stored;
                        }
                    }
                }
            }

            if (!ReferenceEquals(target, obj))
                CopyValues(schema, obj, target);
            else
                store.Put(obj, schema.PrimaryKeyProperty?.GetValue(obj));
            target.Realm = this;
            obj.Realm = this;
            return target;
        }

        private static void CopyValues(ObjectSchema schema, RealmObjectBase from, RealmObjectBase to)
        {
            foreach (var property in schema.Properties)
            {
                var value = property.GetValue(from);
                if (property.CanWrite && property.SetMethod.IsPublic)
                {
                    property.SetValue(to, value);
                }
                else if (property.GetValue(to) is IList targetList && value is IList sourceList && !ReferenceEquals(targetList, sourceList))
                {
                    targetList.Clear();
                    foreach (var item in sourceList)
                        targetList.Add(item);
                }
                else if (property.GetValue(to) is IDictionary targetMap && value is IDictionary sourceMap && !ReferenceEquals(targetMap, sourceMap))
                {
                    targetMap.Clear();
                    foreach (DictionaryEntry entry in sourceMap)
                        targetMap[entry.Key] = entry.Value;
                }
            }
        }

        internal sealed class Store
        {
            private readonly Dictionary<Type, Dictionary<object, RealmObjectBase>> byKey = new();
            private readonly Dictionary<Type, List<RealmObjectBase>> withoutKey = new();

            public RealmObjectBase Find(Type type, object key)
            {
                // A null key finds nothing here, and Put keeps no object whose primary key is
                // null, whereas Realm stores and finds one object with a null key of a nullable
                // type.
                if (key == null)
                    return null;
                lock (this)
                    return byKey.TryGetValue(type, out var objects) && objects.TryGetValue(key, out var obj) ? obj : null;
            }

            public void Put(RealmObjectBase obj, object key)
            {
                lock (this)
                {
                    if (key != null)
                    {
                        if (!byKey.TryGetValue(obj.GetType(), out var objects))
                            byKey[obj.GetType()] = objects = new Dictionary<object, RealmObjectBase>();
                        objects[key] = obj;
                    }
                    else if (!(obj is EmbeddedObject) && ObjectSchema.FromType(obj.GetType()).PrimaryKeyProperty == null)
                    {
                        if (!withoutKey.TryGetValue(obj.GetType(), out var objects))
                            withoutKey[obj.GetType()] = objects = new List<RealmObjectBase>();
                        if (!objects.Contains(obj))
                            objects.Add(obj);
                    }
                }
            }

            public void RemoveAll(Type type)
            {
                lock (this)
                {
                    byKey.Remove(type);
                    withoutKey.Remove(type);
                }
            }

            public IEnumerable<T> Enumerate<T>()
            {
                List<T> snapshot;
                lock (this)
                {
                    snapshot = byKey.Where(p => typeof(T).IsAssignableFrom(p.Key)).SelectMany(p => p.Value.Values)
                        .Concat(withoutKey.Where(p => typeof(T).IsAssignableFrom(p.Key)).SelectMany(p => p.Value))
                        .Cast<T>().ToList();
                }
                foreach (var obj in snapshot)
                    yield return obj;
            }

            /// <summary>After a write, objects tell their bindings to read every property again.</summary>
            public void NotifyCommitted()
            {
                // A handler that writes again does not start another round.
                if (notifying)
                    return;
                List<RealmObjectBase> all;
                lock (this)
                    all = byKey.Values.SelectMany(v => v.Values).Concat(withoutKey.Values.SelectMany(v => v)).ToList();
                notifying = true;
                try
                {
                    foreach (var obj in all)
                        obj.RaiseAllChanged();
                }
                finally
                {
                    notifying = false;
                }
            }

            [ThreadStatic] private static bool notifying;
        }
    }

    public class Transaction : IDisposable
    {
        private readonly Realm.Store store;

        internal Transaction(Realm.Store store) => this.store = store;

        public void Commit() => store.NotifyCommitted();

        /// <summary>
        /// Disposing without Commit undoes nothing here, so changes made before an exception in
        /// Write stay, whereas Realm rolls an uncommitted transaction back.
        /// </summary>
        public void Dispose() { }
    }
}
