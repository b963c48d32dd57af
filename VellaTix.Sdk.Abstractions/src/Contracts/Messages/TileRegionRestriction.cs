/*
 * An embedded Realm object that holds a name and a codename, serialized to JSON under the short
 * keys "n" and "c". Each property reads and writes through the Realm store when the object is
 * managed, and otherwise through a private backing field. The nested helper builds new instances
 * and, in CopyToRealm, pushes the field values through the property setters so that they reach the
 * store once the instance is managed.
 */
using Realms;
using Realms.Weaving;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [WovenAttribute(typeof(RealmHelper))]
    [PreserveAttribute(AllMembers = true, Conditional = false)]
    public class TileRegionRestriction : EmbeddedObject
    {
        [global::Newtonsoft.Json.JsonPropertyAttribute("n")]
        [global::PropertyChanged.DoNotNotifyAttribute()]
        [WovenPropertyAttribute()]
        [PreserveAttribute()]
        public string Name
        {
            get
            {
                // An unmanaged object reads from the backing field. A managed object reads the
                // stored "Name" value and ignores the field entirely.
                return IsManaged ? (string)GetValue("Name") : _name;
            }
            set
            {
                if (IsManaged)
                {
                    SetValue("Name", value);
                }
                else
                {
                    _name = value;
                    // Only the unmanaged branch raises the change event here, with the property
                    // name as its argument.
                    RaisePropertyChanged("Name");
                }
            }
        }
        
        private string _name;
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("c")]
        [global::PropertyChanged.DoNotNotifyAttribute()]
        [WovenPropertyAttribute()]
        [PreserveAttribute()]
        public string Codename
        {
            get
            {
                return IsManaged ? (string)GetValue("Codename") : _codename;
            }
            set
            {
                if (IsManaged)
                {
                    SetValue("Codename", value);
                }
                else
                {
                    _codename = value;
                    RaisePropertyChanged("Codename");
                }
            }
        }
        
        private string _codename;
        
        [PreserveAttribute()]
        public TileRegionRestriction()
        {
        }
        
        private class RealmHelper : IRealmObjectHelper
        {
            public IRealmObjectBase CreateInstance()
            {
                // The result is always a new, unmanaged instance made with the parameterless
                // constructor.
                return new TileRegionRestriction();
            }
            
            public ManagedAccessor CreateAccessor() => null;
            
            [PreserveAttribute()]
            public void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults)
            {
                var unmanagedInstance = (TileRegionRestriction)instance;
                // When skipDefaults is true, a null field is skipped and its value is not written.
                // When it is false, every value is copied, including null.
                if (!skipDefaults || unmanagedInstance._name != null)
                {
                    unmanagedInstance.Name = unmanagedInstance._name;
                }
                if (!skipDefaults || unmanagedInstance._codename != null)
                {
                    unmanagedInstance.Codename = unmanagedInstance._codename;
                }
            }
            
            [PreserveAttribute()]
            public bool TryGetPrimaryKeyValue(IRealmObjectBase instance, out object value)
            {
                // The type defines no primary key, so this returns false with a null value for any
                // instance.
                value = null;
                return false;
            }
            
            [PreserveAttribute()]
            public RealmHelper()
            {
            }
        }
    }
}
