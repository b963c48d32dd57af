/*
 * Stores a list of carousel data, its pagination state and a loading flag as a Realm object keyed
 * by a string id. Each property works in two modes. Before a realm manages the object, a property
 * reads and writes its private field and raises a change notification itself. Once the object is
 * managed, the property reads and writes the stored value through the Realm accessors. The nested
 * helper creates instances, moves the field values into the realm when the object is added, and
 * reports the primary key.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using PropertyChanged;
using Realms;
using System.Collections;
using System.Collections.Generic;

namespace VellaTix.Sdk.Portable.Repositories.LiveData
{
    [Preserve(AllMembers = true)]
    [Woven(typeof(ListOfListsLiveData.RealmHelper))]
    public class ListOfListsLiveData : RealmObject
    {
        [PrimaryKey]
        [Preserve, DoNotNotify]
        [WovenProperty]
        public string Id
        {
            get
            {
                if(IsManaged)
                    return (string)GetValue(nameof(Id));
                return _id;
            }
            set
            {
                if(IsManaged == false)
                {
                    _id = value;
                    RaisePropertyChanged(nameof(Id));
                    return;
                }
                // The unique variant is used because Id is the primary key.
                SetValueUnique(nameof(Id), value);
            }
        }
        string _id;

        [Preserve]
        [WovenProperty]
        public IList<ListOfListsCarouselLiveData> CarouselsLiveData
        {
            // There is no setter. The list is obtained once through GetListValue and cached in the
            // field, and CopyToRealm relies on that cached field.
            get
            {
                if(_CarouselsLiveData == null)
                    _CarouselsLiveData = GetListValue<ListOfListsCarouselLiveData>(nameof(CarouselsLiveData));
                return _CarouselsLiveData;
            }
        }
        IList<ListOfListsCarouselLiveData> _CarouselsLiveData;

        [Preserve, DoNotNotify]
        [WovenProperty]
        public PaginationModel PaginationModel
        {
            get
            {
                if(IsManaged == false)
                    return (PaginationModel)paginationModel;
                return (PaginationModel)(RealmObjectBase)GetValue(nameof(PaginationModel));
            }
            set
            {
                if(IsManaged == false)
                {
                    paginationModel = value;
                    RaisePropertyChanged(nameof(PaginationModel));
                    return;
                }
                SetValue(nameof(PaginationModel), value);
            }
        }
        PaginationModel paginationModel;

        [Preserve, DoNotNotify]
        [WovenProperty]
        public bool IsLoading
        {
            get
            {
                if(IsManaged == false)
                    return isLoading;
                return (bool)GetValue(nameof(IsLoading));
            }
            set
            {
                if(IsManaged == false)
                {
                    isLoading = value;
                    RaisePropertyChanged(nameof(IsLoading));
                    return;
                }
                SetValue(nameof(IsLoading), value);
            }
        }
        bool isLoading;

        [Preserve]
        public ListOfListsLiveData()
        {
        }

        private class RealmHelper : Realms.Weaving.IRealmObjectHelper
        {
            public IRealmObjectBase CreateInstance() => new ListOfListsLiveData();
            public Realms.ManagedAccessor CreateAccessor() => null;

            [Preserve]
            public void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults)
            {
                var typedInstance = (ListOfListsLiveData)instance;
                if (!skipDefaults || typedInstance.paginationModel != null)
                  { typedInstance.PaginationModel = typedInstance.paginationModel; }
                if (!skipDefaults || typedInstance.isLoading != default(bool))
                  { typedInstance.IsLoading = typedInstance.isLoading; }
                var carouselsLiveDataIncoming = typedInstance._CarouselsLiveData;
                // Clearing the cached list forces the next read of CarouselsLiveData to fetch the
                // realm's own list. The items collected before the object was managed are then
                // copied into it.
                typedInstance._CarouselsLiveData = null;
                carouselsLiveDataIncoming.PopulateCollection(typedInstance.CarouselsLiveData, update, skipDefaults);
            }

            [Preserve]
            public bool TryGetPrimaryKeyValue(IRealmObjectBase instance, out object value)
            {
                // Reports success in every case and hands back the current Id, which may be null.
                var typedInstance = (ListOfListsLiveData)instance;
                value = typedInstance.Id;
                return true;
            }

            [Preserve]
            public RealmHelper()
            {
            }
        }
    }
}
