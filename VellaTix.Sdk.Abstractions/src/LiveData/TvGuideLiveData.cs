/*
 * Holds the state of a TV guide screen in a Realm object: the current program, the selected day,
 * channel, hour and prime-time index, the lists of channels, program items and hours, the bounds
 * of the available dates and an empty-list flag with its message. Each scalar or link property
 * reads and writes its private field while the object is unmanaged, and goes through Realm's
 * GetValue/SetValue once it is managed. When the object is added to a realm, the nested helper
 * copies those fields into the store. It adds linked objects first and refills the lists. The two
 * public dates wrap stored DateTimeOffset values, and OnPropertyChanged passes changes of those
 * stored values on to the dates.
 */
using System;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.EmbeddedModels;
using PropertyChanged;
using Realms;
using Realms.Weaving;

namespace VellaTix.Sdk.Abstractions.LiveData
{
    [Preserve(AllMembers = true)]
    [Woven(typeof(RealmHelper))]
    public class TvGuideLiveData : RealmObject
    {
        /// <summary>
        /// Id is the primary key, so each of these two values can name at most one stored object of
        /// this type.
        /// </summary>
        public const string ByChannelsKeyId = "ByChannelsKeyId";
        public const string ByHoursKeyId = "ByHoursKeyId";

        /// <summary>
        /// A new unmanaged instance is keyed ByChannelsKeyId unless Id is set before it is added.
        /// </summary>
        private string id = ByChannelsKeyId;
        private AssetLiveData currentProgram;
        private AvailableDayLiveData selectedDay;
        private AssetLiveData selectedChannel;
        private IList<AssetLiveData> availableChannels;
        private IList<AssetLiveData> programItems;
        private IList<TvGuideHourEmbedded> availableHours;
        private int selectedHourIndex;
        private AvailableDaysListLiveData availableDays;
        /// <summary>
        /// The implicit DateTime to DateTimeOffset conversion treats these Unspecified values as
        /// local time, so the stored offset is the machine's local offset.
        /// </summary>
        private DateTimeOffset firstAvailableDateRealmValue = new DateTime(2000, 12, 12);
        private DateTimeOffset lastAvailableDateRealmValue = new DateTime(2100, 12, 12);
        private bool isEmptyProgramList;
        private string programListEmptyAlert;
        /// <summary>
        /// This starts at -1, not the type default of 0, so CopyToRealm writes it even when
        /// skipDefaults is set.
        /// </summary>
        private int selectedPrimeTimeIndex = -1;

        /// <summary>
        /// Managed writes use SetValueUnique rather than SetValue, the Realm call used for
        /// primary-key properties.
        /// </summary>
        [PrimaryKey]
        [DoNotNotify]
        [Preserve(AllMembers = true)]
        [WovenProperty]
        public string Id
        {
            get
            {
                // Once managed, reads come from the store, and the private field keeps whatever it
                // held before the object was added.
                if (IsManaged)
                    return (string)(GetValue(nameof(Id)));
                else
                    return id;
            }
            set
            {
                if (!IsManaged)
                {
                    id = value;
                    // Only unmanaged writes raise the event here; managed writes go to SetValue
                    // without calling RaisePropertyChanged in this setter.
                    RaisePropertyChanged(nameof(Id));
                }
                else
                    SetValueUnique(nameof(Id), value);
            }
        }

        [DoNotNotify]
        [Preserve(AllMembers = true)]
        [WovenProperty]
        public AssetLiveData CurrentProgram
        {
            get
            {
                if (IsManaged)
                    return (AssetLiveData)(GetValue(nameof(CurrentProgram)));
                else
                    return currentProgram;
            }
            set
            {
                if (!IsManaged)
                {
                    currentProgram = value;
                    RaisePropertyChanged(nameof(CurrentProgram));
                }
                else
                    SetValue(nameof(CurrentProgram), value);
            }
        }

        [DoNotNotify]
        [Preserve(AllMembers = true)]
        [WovenProperty]
        public AvailableDayLiveData SelectedDay
        {
            get
            {
                if (IsManaged)
                    return (AvailableDayLiveData)(GetValue(nameof(SelectedDay)));
                else
                    return selectedDay;
            }
            set
            {
                if (!IsManaged)
                {
                    selectedDay = value;
                    RaisePropertyChanged(nameof(SelectedDay));
                }
                else
                    SetValue(nameof(SelectedDay), value);
            }
        }

        [DoNotNotify]
        [Preserve(AllMembers = true)]
        [WovenProperty]
        public AssetLiveData SelectedChannel
        {
            get
            {
                if (IsManaged)
                    return (AssetLiveData)(GetValue(nameof(SelectedChannel)));
                else
                    return selectedChannel;
            }
            set
            {
                if (!IsManaged)
                {
                    selectedChannel = value;
                    RaisePropertyChanged(nameof(SelectedChannel));
                }
                else
                    SetValue(nameof(SelectedChannel), value);
            }
        }

        /// <summary>
        /// There is no setter, so callers change the channels by adding to or removing from the
        /// returned list.
        /// </summary>
        [Preserve(AllMembers = true)]
        [WovenProperty]
        public IList<AssetLiveData> AvailableChannels
        {
            get
            {
                // The first read caches the list that GetListValue returns, and later reads reuse
                // that same instance. CopyToRealm clears this cache so that the next read fetches
                // the managed list.
                if (availableChannels == null)
                    availableChannels = GetListValue<AssetLiveData>(nameof(AvailableChannels));
                return availableChannels;
            }
        }

        [Preserve(AllMembers = true)]
        [WovenProperty]
        public IList<AssetLiveData> ProgramItems
        {
            get
            {
                if (programItems == null)
                    programItems = GetListValue<AssetLiveData>(nameof(ProgramItems));
                return programItems;
            }
        }

        [Preserve(AllMembers = true)]
        [WovenProperty]
        public IList<TvGuideHourEmbedded> AvailableHours
        {
            get
            {
                if (availableHours == null)
                    availableHours = GetListValue<TvGuideHourEmbedded>(nameof(AvailableHours));
                return availableHours;
            }
        }

        /// <summary>
        /// This is a plain int with no range check here, so the code does not ensure it stays
        /// within AvailableHours.
        /// </summary>
        [DoNotNotify]
        [Preserve(AllMembers = true)]
        [WovenProperty]
        public int SelectedHourIndex
        {
            get
            {
                if (IsManaged)
                    return (int)(GetValue(nameof(SelectedHourIndex)));
                else
                    return selectedHourIndex;
            }
            set
            {
                if (!IsManaged)
                {
                    selectedHourIndex = value;
                    RaisePropertyChanged(nameof(SelectedHourIndex));
                }
                else
                    SetValue(nameof(SelectedHourIndex), value);
            }
        }

        [DoNotNotify]
        [Preserve(AllMembers = true)]
        [WovenProperty]
        public AvailableDaysListLiveData AvailableDays
        {
            get
            {
                if (IsManaged)
                    return (AvailableDaysListLiveData)(GetValue(nameof(AvailableDays)));
                else
                    return availableDays;
            }
            set
            {
                if (!IsManaged)
                {
                    availableDays = value;
                    RaisePropertyChanged(nameof(AvailableDays));
                }
                else
                    SetValue(nameof(AvailableDays), value);
            }
        }

        /// <summary>
        /// Returns the local calendar day of the stored instant, with no time. For example, 23:30
        /// at offset +00:00 read on a machine at UTC+2 becomes 01:30 local, so the next day is
        /// returned.
        /// </summary>
        public DateTime FirstAvailableDate 
        { 
            get => FirstAvailableDateRealmValue.ToLocalTime().Date;
            set
            {
                // DateTime.Equals compares ticks only and ignores Kind. An early return happens
                // only when the value equals local midnight of the current day; a value on the
                // same day with a time of day is still stored.
                if (DateTime.Equals(FirstAvailableDate, value))
                {
                    return;
                }

                // A Utc value converts with a zero offset, and a Local or Unspecified value with
                // the local offset. The stored instant keeps any time of day, and the getter drops
                // it.
                FirstAvailableDateRealmValue = value;
                // This passes the date's own name through the override, which forwards only the
                // names of the stored values.
                OnPropertyChanged(nameof(FirstAvailableDate));
            }
        }

        [DoNotNotify]
        [Preserve(AllMembers = true)]
        [WovenProperty]
        private DateTimeOffset FirstAvailableDateRealmValue
        {
            get
            {
                if (IsManaged)
                    return (DateTimeOffset)(GetValue(nameof(FirstAvailableDateRealmValue)));
                else
                    return firstAvailableDateRealmValue;
            }
            set
            {
                if (!IsManaged)
                {
                    firstAvailableDateRealmValue = value;
                    RaisePropertyChanged(nameof(FirstAvailableDateRealmValue));
                }
                else
                    SetValue(nameof(FirstAvailableDateRealmValue), value);
            }
        }

        /// <summary>
        /// Works like FirstAvailableDate: it converts the stored offset to local time and drops the
        /// time of day.
        /// </summary>
        public DateTime LastAvailableDate 
        { 
            get => LastAvailableDateRealmValue.ToLocalTime().Date;
            set 
            {
                // Only an exact tick match with the current local midnight skips the write.
                if (DateTime.Equals(LastAvailableDate, value))
                {
                    return;
                }

                LastAvailableDateRealmValue = value;
                OnPropertyChanged(nameof(LastAvailableDate));
            }
        }

        [DoNotNotify]
        [Preserve(AllMembers = true)]
        [WovenProperty]
        private DateTimeOffset LastAvailableDateRealmValue
        {
            get
            {
                if (IsManaged)
                    return (DateTimeOffset)(GetValue(nameof(LastAvailableDateRealmValue)));
                else
                    return lastAvailableDateRealmValue;
            }
            set
            {
                if (!IsManaged)
                {
                    lastAvailableDateRealmValue = value;
                    RaisePropertyChanged(nameof(LastAvailableDateRealmValue));
                }
                else
                    SetValue(nameof(LastAvailableDateRealmValue), value);
            }
        }

        /// <summary>
        /// This flag and ProgramListEmptyAlert are separate stored values; nothing here keeps them
        /// consistent with ProgramItems.
        /// </summary>
        [DoNotNotify]
        [Preserve(AllMembers = true)]
        [WovenProperty]
        public bool IsEmptyProgramList
        {
            get
            {
                if (IsManaged)
                    return (bool)(GetValue(nameof(IsEmptyProgramList)));
                else
                    return isEmptyProgramList;
            }
            set
            {
                if (!IsManaged)
                {
                    isEmptyProgramList = value;
                    RaisePropertyChanged(nameof(IsEmptyProgramList));
                }
                else
                    SetValue(nameof(IsEmptyProgramList), value);
            }
        }

        [DoNotNotify]
        [Preserve(AllMembers = true)]
        [WovenProperty]
        public string ProgramListEmptyAlert
        {
            get
            {
                if (IsManaged)
                    return (string)(GetValue(nameof(ProgramListEmptyAlert)));
                else
                    return programListEmptyAlert;
            }
            set
            {
                if (!IsManaged)
                {
                    programListEmptyAlert = value;
                    RaisePropertyChanged(nameof(ProgramListEmptyAlert));
                }
                else
                    SetValue(nameof(ProgramListEmptyAlert), value);
            }
        }

        [DoNotNotify]
        [Preserve(AllMembers = true)]
        [WovenProperty]
        public int SelectedPrimeTimeIndex
        {
            get
            {
                if (IsManaged)
                    return (int)(GetValue(nameof(SelectedPrimeTimeIndex)));
                else
                    return selectedPrimeTimeIndex;
            }
            set
            {
                if (!IsManaged)
                {
                    selectedPrimeTimeIndex = value;
                    RaisePropertyChanged(nameof(SelectedPrimeTimeIndex));
                }
                else
                    SetValue(nameof(SelectedPrimeTimeIndex), value);
            }
        }

        /// <summary>
        /// CreateInstance calls this parameterless constructor, so a new instance starts with the
        /// field defaults above.
        /// </summary>
        [Preserve]
        public TvGuideLiveData()
        {
        }

        /// <summary>
        /// Maps a change of a stored DateTimeOffset to the DateTime property that wraps it, so
        /// bindings on the date also refresh. Every name, whether mapped or not, then reaches the
        /// base handler.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            if (propertyName == nameof(FirstAvailableDateRealmValue))
            {
                RaisePropertyChanged(nameof(FirstAvailableDate));
            }
            else if (propertyName == nameof(LastAvailableDateRealmValue))
            {
                RaisePropertyChanged(nameof(LastAvailableDate));
            }

            base.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Supplies new instances, copies unmanaged field values into the store, and reports the
        /// primary key for this type.
        /// </summary>
        private class RealmHelper : IRealmObjectHelper
        {
            [Preserve]
            public RealmHelper()
            {
            }

            public IRealmObjectBase CreateInstance()
            {
                return new TvGuideLiveData();
            }

            public ManagedAccessor CreateAccessor()
            {
                return null;
            }

            [Preserve]
            public void CopyToRealm(IRealmObjectBase instance, bool update, bool skipDefaults)
            {
                // The object is already attached when this runs: the setters below write through
                // SetValue, while the private fields still hold the values set before adding.
                var liveData = (TvGuideLiveData)instance;

                // A linked object is added with the same update flag before the link is assigned,
                // so the link points to a managed object. A null field skips the add but is still
                // assigned, which leaves the link empty.
                if (liveData.currentProgram != null)
                    liveData.Realm.Add(liveData.currentProgram, update);
                liveData.CurrentProgram = liveData.currentProgram;

                if (liveData.selectedDay != null)
                    liveData.Realm.Add(liveData.selectedDay, update);
                liveData.SelectedDay = liveData.selectedDay;

                if (liveData.selectedChannel != null)
                    liveData.Realm.Add(liveData.selectedChannel, update);
                liveData.SelectedChannel = liveData.selectedChannel;

                // With skipDefaults, a value equal to the type default is not written; for
                // example, an index of 0 is left out and 3 is stored.
                if (!skipDefaults || liveData.selectedHourIndex != 0)
                    liveData.SelectedHourIndex = liveData.selectedHourIndex;

                if (liveData.availableDays != null)
                    liveData.Realm.Add(liveData.availableDays, update);
                liveData.AvailableDays = liveData.availableDays;

                // Both dates are written whether or not skipDefaults is set.
                liveData.FirstAvailableDateRealmValue = liveData.firstAvailableDateRealmValue;
                liveData.LastAvailableDateRealmValue = liveData.lastAvailableDateRealmValue;

                if (!skipDefaults || liveData.isEmptyProgramList)
                    liveData.IsEmptyProgramList = liveData.isEmptyProgramList;

                if (!skipDefaults || liveData.programListEmptyAlert != null)
                    liveData.ProgramListEmptyAlert = liveData.programListEmptyAlert;

                // Because the field starts at -1, this is skipped only when a caller has set it to
                // 0.
                if (!skipDefaults || liveData.selectedPrimeTimeIndex != 0)
                    liveData.SelectedPrimeTimeIndex = liveData.selectedPrimeTimeIndex;

                // The unmanaged list is taken first and the cache is cleared. Without clearing it,
                // the getter would return the same unmanaged list, and the items would be copied
                // into themselves instead of into the managed list.
                var channels = liveData.availableChannels;
                liveData.availableChannels = null;
                Realms.CollectionExtensions.PopulateCollection<AssetLiveData>(channels, liveData.AvailableChannels, update, skipDefaults);

                var programs = liveData.programItems;
                liveData.programItems = null;
                Realms.CollectionExtensions.PopulateCollection<AssetLiveData>(programs, liveData.ProgramItems, update, skipDefaults);

                var hours = liveData.availableHours;
                liveData.availableHours = null;
                // Hours are embedded objects, so PopulateCollection copies them into the managed
                // list of this object.
                Realms.CollectionExtensions.PopulateCollection<TvGuideHourEmbedded>(hours, liveData.AvailableHours, update, skipDefaults);
            }

            [Preserve]
            public bool TryGetPrimaryKeyValue(IRealmObjectBase instance, out object value)
            {
                // This always returns true, with the current Id, read through the managed store
                // once the object is attached.
                var liveData = (TvGuideLiveData)instance;
                value = liveData.Id;
                return true;
            }
        }
    }
}
