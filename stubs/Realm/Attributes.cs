// Stand-in for Realm .NET (Realms): the attributes the model classes carry.
using System;

namespace Realms
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class PrimaryKeyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class IgnoredAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public bool Conditional;

        public PreserveAttribute() { }

        public PreserveAttribute(bool allMembers, bool conditional)
        {
            AllMembers = allMembers;
            Conditional = conditional;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WovenAttribute : Attribute
    {
        public WovenAttribute(Type helperType) { HelperType = helperType; }

        public Type HelperType { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class WovenPropertyAttribute : Attribute { }
}

namespace Realms.Weaving
{
    /// <summary>What the weaver generated per model class (implemented by hand-woven models).</summary>
    public interface IRealmObjectHelper
    {
        IRealmObjectBase CreateInstance();
        ManagedAccessor CreateAccessor();
        void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults);
        bool TryGetPrimaryKeyValue(IRealmObjectBase instance, out object value);
    }
}

namespace Realms.Exceptions
{
    /// <summary>Raised by Add without update when an object with the same primary key is stored.</summary>
    public class RealmDuplicatePrimaryKeyValueException : Exception
    {
        public RealmDuplicatePrimaryKeyValueException(string message) : base(message) { }
    }
}
