/*
 * Holds the bindable state of one content tile: channel, timing, permissions, recording, progress,
 * accessibility and purchase data. It implements many interfaces over the same backing fields, so
 * other code can fill or read it through whichever interface it holds. Each public setter compares
 * the new value with the current one and returns early if they are equal; otherwise it stores the
 * value and raises PropertyChanged through BaseModel. IsPlayVisible, IsRecordedIconVisible and
 * IsCurrent are computed and have no setter, so the setters of their inputs also raise
 * notifications for them. SetPermissions copies a permission response into the permission flags
 * and then derives PlayButtonType from the updated tile.
 */
using System;
using System.Collections.Generic;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.RestrictedContent;

namespace VellaTix.Sdk.Portable.Models
{
    public class TalladexBaseTileModel :
    BaseTileModel, IAccessibilityData, IBaseChannelData, IEpgAssetPermissionModel, IBaseTileModel, IEpgAssetRecordingStatusModel, IRecordingStatusModel, ITileTiming, ITilePermissions, ITileFreeAccessMode, IPermissionsModel, IRestrictedContentModel, ITileProgress, IAssetType, ITileWatchingStatus, IVodAssetPermissionModel, IVodPremierDateModel
    {
        /// <summary>
        /// Fields keep their type defaults until a setter runs: false for flags, 0 for ids, null
        /// for lists, strings and nullable dates, default(DateTimeOffset) for Start and Stop, and
        /// the zero value of each enum. _isPlaySectionVisible is declared further down and starts
        /// as true.
        /// </summary>
        private bool _canRecord;
        private bool _isPlayClicked;
        private List<TileRegionRestrictionDataModel> _regionRestrictions;
        private bool _isRegionRestrictionEnabled;
        private bool _isRegionInfoVisible;
        private bool _isSeriesRecordingEnabled;
        private string _seriesId;
        private bool _canPlay;
        private bool _isWatched;
        private bool _hasPlayableStream;
        private bool _isAdultContent;
        private int? _ageRating;
        private int _channelId;
        private string _channelCodename;
        private string _channelName;
        private bool _isChannelPublished;
        private string _channelIcon;
        private bool _isChannelIconVisible;
        private PlayButtonType _playButtonType;
        private DateTimeOffset _start;
        private DateTimeOffset _stop;
        private List<string> _productCodenames;
        private DateTimeOffset? _premiereDate;
        private bool _isBlackouted;
        private bool _isPpv;
        private bool _isNPvrEnabled;
        private bool _isLPvrEnabled;
        private bool _isCatchupEnabled;
        private bool _isAllowedInPackage;
        private bool _isAllowedInRegion;
        private bool _isFreeAccess;
        private DateTimeOffset? _catchupAvailableFrom;
        private DateTimeOffset? _catchupAvailableTo;
        private DateTimeOffset? _ppvPlayerAvailabilityStartDate;
        private DateTimeOffset? _ppvPlayerAvailabilityEndDate;
        private bool _isLiveEvent;
        private bool _isRecorded;
        private bool _isScheduled;
        private bool _isSeriesScheduled;
        private int _recordingId;
        private string _recordingSeriesId;
        private int _recordingOrderId;
        private DateTimeOffset? _retentionTime;
        private double _progressSeconds;
        private double _watchingProgress;
        private AssetType _assetType;
        private bool _hasAudioDescription;
        private bool _hasSignLanguage;
        private bool _hasSubtitles;
        private List<TilePurchaseOptionDataModel> _purchaseOptions;
        private bool _isExtraTileImageVisible;
        private RecordingType _recordingType;

        /// <summary>
        /// The early return skips both the store and the notification, so bindings hear only about
        /// real changes; every setter below repeats this pattern.
        /// </summary>
        public bool CanRecord
        {
            get
            {
                return _canRecord;
            }
            set
            {
                if (_canRecord == value)
                {
                    return;
                }

                _canRecord = value;
                OnPropertyChanged(nameof(CanRecord));
            }
        }

        /// <summary>
        /// IsPlayVisible reads this flag and has no setter of its own, so this setter also raises
        /// that name.
        /// </summary>
        public bool IsPlayClicked
        {
            get { return _isPlayClicked; }
            set
            {
                if (_isPlayClicked == value)
                {
                    return;
                }

                _isPlayClicked = value;
                OnPropertyChanged(nameof(IsPlayVisible));
                OnPropertyChanged(nameof(IsPlayClicked));
            }
        }

        /// <summary>
        /// True only when the tile is not watched, play has not been clicked, and a playable stream
        /// exists. For example, false, false and true give true; setting IsPlayClicked to true then
        /// makes it false, and listeners are told through that setter. Any new input to this
        /// expression must also raise IsPlayVisible when it changes.
        /// </summary>
        public bool IsPlayVisible => !IsWatched && !IsPlayClicked && HasPlayableStream;

        public List<TileRegionRestrictionDataModel> RegionRestrictions
        {
            get => _regionRestrictions;
            set
            {
                // Static object.Equals on two lists compares references, because List<T> does not
                // override Equals. A new list with the same items therefore still notifies, while
                // adding to the current list in place raises nothing.
                if (Equals(RegionRestrictions, value))
                {
                    return;
                }

                _regionRestrictions = value;
                OnPropertyChanged(nameof(RegionRestrictions));
            }
        }

        public bool IsRegionRestrictionEnabled
        {
            get => _isRegionRestrictionEnabled;
            set
            {
                if (_isRegionRestrictionEnabled == value)
                {
                    return;
                }

                _isRegionRestrictionEnabled = value;
                OnPropertyChanged(nameof(IsRegionRestrictionEnabled));
            }
        }

        public bool IsRegionInfoVisible
        {
            get => _isRegionInfoVisible;
            set
            {
                if (_isRegionInfoVisible == value)
                {
                    return;
                }

                _isRegionInfoVisible = value;
                OnPropertyChanged(nameof(IsRegionInfoVisible));
            }
        }

        public bool IsSeriesRecordingEnabled
        {
            get => _isSeriesRecordingEnabled;
            set
            {
                if (_isSeriesRecordingEnabled == value)
                {
                    return;
                }

                _isSeriesRecordingEnabled = value;
                OnPropertyChanged(nameof(IsSeriesRecordingEnabled));
            }
        }

        public string SeriesId
        {
            get => _seriesId;
            set
            {
                // Ordinal comparison is case-sensitive and treats null and an empty string as
                // different, so switching between them stores the value and notifies.
                if (string.Equals(_seriesId, value, StringComparison.Ordinal))
                {
                    return;
                }

                _seriesId = value;
                OnPropertyChanged(nameof(SeriesId));
            }
        }

        /// <summary>
        /// SetPermissions writes this flag from the response. IsPlayVisible does not read it; it
        /// uses HasPlayableStream instead.
        /// </summary>
        public bool CanPlay
        {
            get => _canPlay;
            set
            {
                if (_canPlay == value)
                {
                    return;
                }

                _canPlay = value;
                OnPropertyChanged(nameof(CanPlay));
            }
        }

        public bool IsWatched
        {
            get => _isWatched;
            set
            {
                if (_isWatched == value)
                {
                    return;
                }

                _isWatched = value;
                OnPropertyChanged(nameof(IsPlayVisible));
                OnPropertyChanged(nameof(IsWatched));
            }
        }

        public bool HasPlayableStream
        {
            get => _hasPlayableStream;
            set
            {
                if (_hasPlayableStream == value)
                {
                    return;
                }

                // SetPermissions writes this property, so a permission update can also change
                // IsPlayVisible and raise its notification.
                _hasPlayableStream = value;
                OnPropertyChanged(nameof(IsPlayVisible));
                OnPropertyChanged(nameof(HasPlayableStream));
            }
        }

        /// <summary>
        /// Virtual, so a derived tile may replace both the getter and the setter, including this
        /// equality check and notification.
        /// </summary>
        public virtual bool IsAdultContent
        {
            get => _isAdultContent;
            set
            {
                if (_isAdultContent == value)
                {
                    return;
                }

                _isAdultContent = value;
                OnPropertyChanged(nameof(IsAdultContent));
            }
        }

        /// <summary>
        /// Publicly read-only and virtual; the explicit interface getter below returns whatever
        /// this property returns, including a derived override.
        /// </summary>
        public virtual int? AgeRating => _ageRating;

        /// <summary>
        /// The explicit implementation gives callers holding IRestrictedContentModel a setter. It
        /// writes _ageRating directly, with no equality check and no PropertyChanged, while its
        /// getter goes through the virtual AgeRating.
        /// </summary>
        int? IRestrictedContentModel.AgeRating { get => AgeRating; set => _ageRating = value; }

        public int ChannelId
        {
            get => _channelId;
            set
            {
                if (_channelId == value)
                {
                    return;
                }

                _channelId = value;
                OnPropertyChanged(nameof(ChannelId));
            }
        }

        public string ChannelCodename
        {
            get => _channelCodename;
            set
            {
                if (string.Equals(_channelCodename, value, StringComparison.Ordinal))
                {
                    return;
                }

                _channelCodename = value;
                OnPropertyChanged(nameof(ChannelCodename));
            }
        }

        public string ChannelName
        {
            get => _channelName;
            set
            {
                if (string.Equals(_channelName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _channelName = value;
                OnPropertyChanged(nameof(ChannelName));
            }
        }

        public bool IsChannelPublished
        {
            get => _isChannelPublished;
            set
            {
                if (_isChannelPublished == value)
                {
                    return;
                }

                _isChannelPublished = value;
                OnPropertyChanged(nameof(IsChannelPublished));
            }
        }

        public string ChannelIcon
        {
            get => _channelIcon;
            set
            {
                if (string.Equals(_channelIcon, value, StringComparison.Ordinal))
                {
                    return;
                }

                _channelIcon = value;
                OnPropertyChanged(nameof(ChannelIcon));
            }
        }

        public bool IsChannelIconVisible
        {
            get => _isChannelIconVisible;
            set
            {
                if (_isChannelIconVisible == value)
                {
                    return;
                }

                _isChannelIconVisible = value;
                OnPropertyChanged(nameof(IsChannelIconVisible));
            }
        }

        /// <summary>
        /// SetPermissions overwrites this with the result of EpgUtil.CalculatePlayButtonType, so a
        /// value set directly is replaced on the next permission update.
        /// </summary>
        public PlayButtonType PlayButtonType
        {
            get => _playButtonType;
            set
            {
                if (_playButtonType == value)
                {
                    return;
                }

                _playButtonType = value;
                OnPropertyChanged(nameof(PlayButtonType));
            }
        }

        /// <summary>
        /// Starts as true, unlike the other flags, matching the value SetPermissions falls back to
        /// when no permission response is given.
        /// </summary>
        bool _isPlaySectionVisible = true;
        public bool IsPlaySectionVisible
        {
            get => _isPlaySectionVisible;
            set
            {
                if (_isPlaySectionVisible == value)
                {
                    return;
                }

                _isPlaySectionVisible = value;
                OnPropertyChanged(nameof(IsPlaySectionVisible));
            }
        }

        public DateTimeOffset Start
        {
            get { return _start; }
            set
            {
                // DateTimeOffset.Equals compares UTC instants, not offsets. If 08:00 +00:00 is
                // stored and 10:00 +02:00 is assigned, they count as equal, so the old offset is
                // kept and no event fires. Stop behaves the same way.
                if (DateTimeOffset.Equals(_start, value))
                {
                    return;
                }

                _start = value;
                OnPropertyChanged(nameof(Start));
            }
        }

        public DateTimeOffset Stop
        {
            get { return _stop; }
            set
            {
                if (DateTimeOffset.Equals(_stop, value))
                {
                    return;
                }

                _stop = value;
                OnPropertyChanged(nameof(Stop));
            }
        }

        public List<string> ProductCodenames
        {
            get => _productCodenames;
            set
            {
                // This is a reference comparison, as for RegionRestrictions.
                if (Equals(ProductCodenames, value))
                {
                    return;
                }

                _productCodenames = value;
                OnPropertyChanged(nameof(ProductCodenames));
            }
        }

        public DateTimeOffset? PremiereDate
        {
            get => _premiereDate;
            set
            {
                // Nullable.Equals treats two nulls as equal and null versus a value as different.
                // Two values are compared by instant, as for Start. The other nullable date
                // setters below follow the same rules.
                if (Nullable.Equals(PremiereDate, value))
                {
                    return;
                }

                _premiereDate = value;
                OnPropertyChanged(nameof(PremiereDate));
            }
        }

        /// <summary>
        /// SetPermissions also writes this flag, falling back to false when no response is given.
        /// </summary>
        public bool IsBlackouted
        {
            get => _isBlackouted;
            set
            {
                if (_isBlackouted == value)
                {
                    return;
                }

                _isBlackouted = value;
                OnPropertyChanged(nameof(IsBlackouted));
            }
        }

        public bool IsPpv
        {
            get => _isPpv;
            set
            {
                if (_isPpv == value)
                {
                    return;
                }

                _isPpv = value;
                OnPropertyChanged(nameof(IsPpv));
            }
        }

        public bool IsNPvrEnabled
        {
            get => _isNPvrEnabled;
            set
            {
                if (_isNPvrEnabled == value)
                {
                    return;
                }

                _isNPvrEnabled = value;
                OnPropertyChanged(nameof(IsNPvrEnabled));
            }
        }

        public bool IsLPvrEnabled
        {
            get => _isLPvrEnabled;
            set
            {
                if (_isLPvrEnabled == value)
                {
                    return;
                }

                _isLPvrEnabled = value;
                OnPropertyChanged(nameof(IsLPvrEnabled));
            }
        }

        public bool IsCatchupEnabled
        {
            get => _isCatchupEnabled;
            set
            {
                if (_isCatchupEnabled == value)
                {
                    return;
                }

                _isCatchupEnabled = value;
                OnPropertyChanged(nameof(IsCatchupEnabled));
            }
        }

        public bool IsAllowedInPackage
        {
            get => _isAllowedInPackage;
            set
            {
                if (_isAllowedInPackage == value)
                {
                    return;
                }

                _isAllowedInPackage = value;
                OnPropertyChanged(nameof(IsAllowedInPackage));
            }
        }

        public bool IsAllowedInRegion
        {
            get => _isAllowedInRegion;
            set
            {
                if (_isAllowedInRegion == value)
                {
                    return;
                }

                _isAllowedInRegion = value;
                OnPropertyChanged(nameof(IsAllowedInRegion));
            }
        }

        public bool IsFreeAccess
        {
            get => _isFreeAccess;
            set
            {
                if (_isFreeAccess == value)
                {
                    return;
                }

                _isFreeAccess = value;
                OnPropertyChanged(nameof(IsFreeAccess));
            }
        }

        public DateTimeOffset? CatchupAvailableFrom
        {
            get => _catchupAvailableFrom;
            set
            {
                if (Nullable.Equals(CatchupAvailableFrom, value))
                {
                    return;
                }

                _catchupAvailableFrom = value;
                OnPropertyChanged(nameof(CatchupAvailableFrom));
            }
        }

        public DateTimeOffset? CatchupAvailableTo
        {
            get => _catchupAvailableTo;
            set
            {
                if (Nullable.Equals(CatchupAvailableTo, value))
                {
                    return;
                }

                _catchupAvailableTo = value;
                OnPropertyChanged(nameof(CatchupAvailableTo));
            }
        }

        public DateTimeOffset? PpvPlayerAvailabilityStartDate
        {
            get => _ppvPlayerAvailabilityStartDate;
            set
            {
                if (Nullable.Equals(PpvPlayerAvailabilityStartDate, value))
                {
                    return;
                }

                _ppvPlayerAvailabilityStartDate = value;
                OnPropertyChanged(nameof(PpvPlayerAvailabilityStartDate));
            }
        }

        public DateTimeOffset? PpvPlayerAvailabilityEndDate
        {
            get => _ppvPlayerAvailabilityEndDate;
            set
            {
                if (Nullable.Equals(PpvPlayerAvailabilityEndDate, value))
                {
                    return;
                }

                _ppvPlayerAvailabilityEndDate = value;
                OnPropertyChanged(nameof(PpvPlayerAvailabilityEndDate));
            }
        }

        public bool IsLiveEvent
        {
            get => _isLiveEvent;
            set
            {
                if (_isLiveEvent == value)
                {
                    return;
                }

                _isLiveEvent = value;
                OnPropertyChanged(nameof(IsLiveEvent));
            }
        }

        /// <summary>
        /// True when the tile is recorded or scheduled for recording; for example, IsRecorded false
        /// and IsScheduled true give true. Both inputs raise this name when they change.
        /// </summary>
        public bool IsRecordedIconVisible => IsRecorded || IsScheduled;

        public bool IsRecorded
        {
            get => _isRecorded;
            set
            {
                if (_isRecorded == value)
                {
                    return;
                }

                _isRecorded = value;
                OnPropertyChanged(nameof(IsRecordedIconVisible));
                OnPropertyChanged(nameof(IsRecorded));
            }
        }

        public bool IsScheduled
        {
            get => _isScheduled;
            set
            {
                if (_isScheduled == value)
                {
                    return;
                }

                _isScheduled = value;
                OnPropertyChanged(nameof(IsRecordedIconVisible));
                OnPropertyChanged(nameof(IsScheduled));
            }
        }

        /// <summary>
        /// Unlike IsScheduled, this flag does not feed IsRecordedIconVisible, and its setter raises
        /// only its own name.
        /// </summary>
        public bool IsSeriesScheduled
        {
            get => _isSeriesScheduled;
            set
            {
                if (_isSeriesScheduled == value)
                {
                    return;
                }

                _isSeriesScheduled = value;
                OnPropertyChanged(nameof(IsSeriesScheduled));
            }
        }

        public int RecordingId
        {
            get => _recordingId;
            set
            {
                if (_recordingId == value)
                {
                    return;
                }

                _recordingId = value;
                OnPropertyChanged(nameof(RecordingId));
            }
        }

        /// <summary>
        /// Stored and notified separately from SeriesId; nothing here keeps the two in step.
        /// </summary>
        public string RecordingSeriesId
        {
            get => _recordingSeriesId;
            set
            {
                if (string.Equals(_recordingSeriesId, value, StringComparison.Ordinal))
                {
                    return;
                }

                _recordingSeriesId = value;
                OnPropertyChanged(nameof(RecordingSeriesId));
            }
        }

        public int RecordingOrderId
        {
            get => _recordingOrderId;
            set
            {
                if (_recordingOrderId == value)
                {
                    return;
                }

                _recordingOrderId = value;
                OnPropertyChanged(nameof(RecordingOrderId));
            }
        }

        public DateTimeOffset? RetentionTime
        {
            get => _retentionTime;
            set
            {
                if (Nullable.Equals(RetentionTime, value))
                {
                    return;
                }

                _retentionTime = value;
                OnPropertyChanged(nameof(RetentionTime));
            }
        }

        public double ProgressSeconds
        {
            get => _progressSeconds;
            set
            {
                // Exact double comparison, so a value that differs only by rounding still
                // notifies. NaN never equals itself, so assigning NaN notifies every time.
                // WatchingProgress compares the same way.
                if (_progressSeconds == value)
                {
                    return;
                }

                _progressSeconds = value;
                OnPropertyChanged(nameof(ProgressSeconds));
            }
        }

        /// <summary>
        /// Stored separately from ProgressSeconds; this class does not derive one from the other.
        /// </summary>
        public double WatchingProgress
        {
            get => _watchingProgress;
            set
            {
                if (_watchingProgress == value)
                {
                    return;
                }

                _watchingProgress = value;
                OnPropertyChanged(nameof(WatchingProgress));
            }
        }

        public AssetType AssetType
        {
            get => _assetType;
            set
            {
                if (_assetType == value)
                {
                    return;
                }

                _assetType = value;
                // IsCurrent is derived from this value, so it is announced along with it.
                OnPropertyChanged(nameof(IsCurrent));
                OnPropertyChanged(nameof(AssetType));
            }
        }

        /// <summary>
        /// True only for the Current member of the AssetType enum; every other asset type gives
        /// false.
        /// </summary>
        public bool IsCurrent => AssetType == AssetType.Current;

        public bool HasAudioDescription
        {
            get => _hasAudioDescription;
            set
            {
                if (_hasAudioDescription == value)
                {
                    return;
                }

                _hasAudioDescription = value;
                OnPropertyChanged(nameof(HasAudioDescription));
            }
        }

        public bool HasSignLanguage
        {
            get => _hasSignLanguage;
            set
            {
                if (_hasSignLanguage == value)
                {
                    return;
                }

                _hasSignLanguage = value;
                OnPropertyChanged(nameof(HasSignLanguage));
            }
        }

        public bool HasSubtitles
        {
            get => _hasSubtitles;
            set
            {
                if (_hasSubtitles == value)
                {
                    return;
                }

                _hasSubtitles = value;
                OnPropertyChanged(nameof(HasSubtitles));
            }
        }

        public List<TilePurchaseOptionDataModel> PurchaseOptions
        {
            get => _purchaseOptions;
            set
            {
                // This is a reference comparison, as for RegionRestrictions: replacing the list
                // notifies, but changing its contents in place does not.
                if (Equals(PurchaseOptions, value))
                {
                    return;
                }

                _purchaseOptions = value;
                OnPropertyChanged(nameof(PurchaseOptions));
            }
        }

        public bool IsExtraTileImageVisible
        {
            get => _isExtraTileImageVisible;
            set
            {
                if (_isExtraTileImageVisible == value)
                {
                    return;
                }

                _isExtraTileImageVisible = value;
                OnPropertyChanged(nameof(IsExtraTileImageVisible));
            }
        }

        public RecordingType RecordingType
        {
            get => _recordingType;
            set
            {
                if (_recordingType == value)
                {
                    return;
                }

                _recordingType = value;
                OnPropertyChanged(nameof(RecordingType));
            }
        }

        /// <summary>
        /// Copies one permission response into the tile's permission flags, then computes
        /// PlayButtonType from the updated tile. A null itemPermission sets CanPlay, IsBlackouted,
        /// HasPlayableStream, IsAllowedInPackage and IsAllowedInRegion to false and
        /// IsPlaySectionVisible to true. Each assignment goes through its setter, so only changed
        /// values raise PropertyChanged.
        /// </summary>
        public virtual void SetPermissions(PermissionResponse itemPermission,
                                           bool? isUserLoggedIn)
        {
            // Only ObjectDisposedException is caught; it goes to Logger.WriteException instead of
            // propagating. Properties already assigned keep their new values, and the remaining
            // ones, including PlayButtonType, stay unchanged. Any other exception propagates to
            // the caller.
            try
            {
                CanPlay = itemPermission?.CanPlay ?? false;
                IsBlackouted = itemPermission?.IsBlackouted ?? false;
                // The fallback here is true, unlike the false used for the other flags.
                IsPlaySectionVisible = itemPermission?.IsPlayAvailable ?? true;
                HasPlayableStream = itemPermission?.HasPlayableStream ?? false;
                IsAllowedInPackage = itemPermission?.IsAllowedInPackage ?? false;
                IsAllowedInRegion = itemPermission?.IsAllowedInRegion ?? false;
                // This runs last, so the tile passed as this already carries the new permission
                // values. GetValueOrDefault turns a null login state into false, so null is
                // treated as not logged in.
                PlayButtonType = EpgUtil.CalculatePlayButtonType(this, isUserLoggedIn.GetValueOrDefault());
            }
            catch (ObjectDisposedException e)
            {
                Logger.WriteException(e,
                                       "e:\\build\\app-sample-droid\\src\\VellaTix.Sdk.Portable\\Models\\TalladexBaseTileModel.cs",
                                       nameof(SetPermissions),
                                       124);
            }
        }
    }
}
