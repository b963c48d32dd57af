// Stand-in for Realm .NET (Realms): the model base classes. Objects stay plain .NET objects
// (IsManaged is false, so hand-woven properties use their fields); Add ties them to a Realm.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Realms
{
    public interface IRealmObjectBase
    {
    }

    public abstract class RealmObjectBase : IRealmObjectBase, INotifyPropertyChanged
    {
        private static readonly ConcurrentDictionary<Type, Action<object>[]> CollectionFillers = new();
        private readonly Dictionary<string, object> values = new();

        protected RealmObjectBase()
        {
            // The weaver gave every get-only IList<>/IDictionary<string,> auto-property a live
            // collection; without it the backing fields are filled here.
            foreach (var fill in CollectionFillers.GetOrAdd(GetType(), BuildFillers))
                fill(this);
        }

        [IgnoreDataMember] public bool IsManaged => false;
        [IgnoreDataMember] public bool IsFrozen { get; private set; }
        [IgnoreDataMember] public Realm Realm { get; internal set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected object GetValue(string propertyName)
        {
            lock (values)
                return values.TryGetValue(propertyName, out var value) ? value : null;
        }

        protected void SetValue(string propertyName, object val)
        {
            lock (values)
                values[propertyName] = val;
            RaisePropertyChanged(propertyName);
        }

        protected void SetValueUnique(string propertyName, object val) => SetValue(propertyName, val);

        protected IList<T> GetListValue<T>(string propertyName)
        {
            lock (values)
            {
                if (!values.TryGetValue(propertyName, out var list))
                    values[propertyName] = list = new RealmList<T>();
                return (IList<T>)list;
            }
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null) => OnPropertyChanged(propertyName);

        /// <summary>Raises PropertyChanged; overrides re-raise derived names and call the base.</summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        internal void RaiseAllChanged() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));

        /// <summary>
        /// The clone shares the values dictionary and the collections with the live object, and
        /// nothing here stops writes to it, whereas a Realm frozen object cannot change and throws
        /// on writes.
        /// </summary>
        internal RealmObjectBase FrozenCopy()
        {
            var copy = (RealmObjectBase)MemberwiseClone();
            copy.IsFrozen = true;
            copy.PropertyChanged = null;
            return copy;
        }

        private static Action<object>[] BuildFillers(Type type)
        {
            var fillers = new List<Action<object>>();
            for (var t = type; t != null && t != typeof(RealmObjectBase); t = t.BaseType)
            {
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.Name.EndsWith(">k__BackingField") || !field.FieldType.IsGenericType)
                        continue;
                    var definition = field.FieldType.GetGenericTypeDefinition();
                    var args = field.FieldType.GetGenericArguments();
                    Type collectionType = null;
                    if (definition == typeof(IList<>))
                        collectionType = typeof(RealmList<>).MakeGenericType(args);
                    else if (definition == typeof(IDictionary<,>) && args[0] == typeof(string))
                        collectionType = typeof(Dictionary<,>).MakeGenericType(args);
                    if (collectionType == null)
                        continue;
                    var f = field;
                    fillers.Add(obj =>
                    {
                        if (f.GetValue(obj) == null)
                            f.SetValue(obj, Activator.CreateInstance(collectionType));
                    });
                }
            }
            return fillers.ToArray();
        }
    }

    public class RealmObject : RealmObjectBase { }

    public class EmbeddedObject : RealmObjectBase { }

    public class ManagedAccessor { }

    public static class FrozenObjectsExtensions
    {
        /// <summary>A snapshot of the object that later writes to the live object do not change.</summary>
        public static T Freeze<T>(this T realmObj) where T : RealmObjectBase
            => realmObj.IsFrozen ? realmObj : (T)realmObj.FrozenCopy();
    }
}
