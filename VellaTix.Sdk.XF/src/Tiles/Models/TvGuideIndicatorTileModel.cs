/*
 * Holds the display and state values for one indicator row of the TV guide list, for data binding.
 * The constructor marks the row as full width, sets its layout key and reads its width from the
 * application resources, and callers then fill the other properties one at a time. Each stored
 * property follows one pattern: its setter compares the new value with its backing field
 * (ordinally for strings, by reference for lists, exactly for numbers) and only when they differ
 * writes the field and calls InvokePropertyChanged. No property is derived from another, so
 * related values such as Title and TitleWithSubtitle stay in step only if the caller sets both.
 * CellType and the get-only members never change after construction.
 */
using System;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.RestrictedContent;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Dordenor.Belberel.Tiles.Denormalization;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    /// <summary>
    /// Full-width row in the TV guide list, rendered as the indicator cell. Every settable property
    /// raises a change notification only when the new value differs from the stored one, so
    /// rebinding the same data causes no redundant UI refresh.
    /// </summary>
    public class TvGuideIndicatorTileModel : BaseTileModel, IIGVFullSpanItem, ITvGuideTileModel
    {
        #region Local fields

        /// <summary>
        /// Required by IIGVFullSpanItem, and the only property here whose field starts at a
        /// non-default value. The field begins true and the constructor assigns true again, so the
        /// first real notification comes only when a caller sets it to false. Setting true, then
        /// false, then true raises two notifications, and repeating the current value raises none.
        /// </summary>
        public bool RenderItemOnFullSpan
        {
            get => _renderItemOnFullSpan;
            set
            {
                if (_renderItemOnFullSpan == value) return;
                _renderItemOnFullSpan = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// Starts true so the row spans the whole width even before the constructor runs.
        /// </summary>
        private bool _renderItemOnFullSpan = true;

        #endregion

        #region Constructor

        /// <summary>
        /// Apart from the three assignments below, every property keeps its type default after
        /// construction: false for flags, 0 for numbers, null for strings, lists and nullable ints,
        /// and the zero value for each enum. A fresh row therefore reports CanPlay,
        /// IsAllowedInPackage and similar flags as false until a caller sets them.
        /// </summary>
        public TvGuideIndicatorTileModel()
        {
            // Goes through the setter on purpose; the field is already true, so the equality check
            // returns early and no notification is raised during construction.
            RenderItemOnFullSpan = true;
            // The layout key the list uses to pick the indicator cell template; it must match that
            // template's key.
            MobileLayoutKind = "indicator-tvguide-cell";

            // Reads the list width from the application resources at construction time, so
            // Application.Current must exist and hold "TvGuideAssetsListWidth" by then. A later
            // change to that resource does not reach rows already built.
            TileWidth = Application.Current.Resources.TryGetResource<double>("TvGuideAssetsListWidth");
        }

        #endregion

        #region ITvGuideTileModel

        /// <summary>
        /// Kept apart from IsNPvrEnabled and CanRecord because no setter in this class writes any
        /// other property. A caller that wants these flags to agree has to set each one; setting
        /// CanRecordNetworkPvr to true leaves IsNPvrEnabled false.
        /// </summary>
        public bool CanRecordNetworkPvr
        {
            get => _canRecordNetworkPvr;
            set
            {
                if (_canRecordNetworkPvr == value) return;
                _canRecordNetworkPvr = value;
                InvokePropertyChanged();
            }
        }
        
        /// <summary>
        /// Follows the same pattern for local recording and is independent of IsLPvrEnabled.
        /// Setting one of the two does not change the other.
        /// </summary>
        public bool CanRecordLocalPvr
        {
            get => _canRecordLocalPvr;
            set
            {
                if (_canRecordLocalPvr == value) return;
                _canRecordLocalPvr = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// The getter always returns Indicator and the setter stores nothing. Assigning Indicator
        /// returns early; any other value still raises a notification, but a reader keeps seeing
        /// Indicator.
        /// </summary>
        public TvGuideCellType CellType
        {
            get => TvGuideCellType.IndicatorCell;
            set
            {
                if (CellType == value) return;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// HasBeenWatched and IsWatched use separate fields. Setting one leaves the other unchanged
        /// and raises a notification only for the property that was set.
        /// </summary>
        public bool HasBeenWatched
        {
            get => _hasBeenWatched;
            set
            {
                if (_hasBeenWatched == value) return;
                _hasBeenWatched = value;
                InvokePropertyChanged();
            }
        }

        public string Title
        {
            get => _title;
            set
            {
                // Ordinal comparison: a change in letter case alone counts as a change and
                // notifies, while null and null count as equal and do not.
                if (string.Equals(_title, value, StringComparison.Ordinal)) return;
                _title = value;
                InvokePropertyChanged();
            }
        }
        
        public string Subtitle
        {
            get => _subtitle;
            set
            {
                if (string.Equals(_subtitle, value, StringComparison.Ordinal)) return;
                _subtitle = value;
                InvokePropertyChanged();
            }
        }
        
        /// <summary>
        /// Not built from Title and Subtitle; it holds whatever string was assigned. Giving Title a
        /// new value leaves this one at its old text, so a caller that changes either part must
        /// also assign the combined text.
        /// </summary>
        public string TitleWithSubtitle
        {
            get => _titleWithSubtitle;
            set
            {
                if (string.Equals(_titleWithSubtitle, value, StringComparison.Ordinal)) return;
                _titleWithSubtitle = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// Stored exactly as given. Like GenreWithSeasonEpisode below, it is not recomputed when
        /// SeasonNumber, EpisodeNumber or Genre changes.
        /// </summary>
        public string SeasonEpisodeShortForm
        {
            get => _seasonEpisodeShortForm;
            set
            {
                if (string.Equals(_seasonEpisodeShortForm, value, StringComparison.Ordinal)) return;
                _seasonEpisodeShortForm = value;
                InvokePropertyChanged();
            }
        }
        
        public string GenreWithSeasonEpisode
        {
            get => _genreWithSeasonEpisode;
            set
            {
                if (string.Equals(_genreWithSeasonEpisode, value, StringComparison.Ordinal)) return;
                _genreWithSeasonEpisode = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// Episode and season numbers are strings compared ordinally. Assigning "1" and then "01"
        /// counts as a change and notifies, even though both read as the same number. Going from
        /// null to "" also notifies.
        /// </summary>
        public string EpisodeNumber
        {
            get => _episodeNumber;
            set
            {
                if (string.Equals(_episodeNumber, value, StringComparison.Ordinal)) return;
                _episodeNumber = value;
                InvokePropertyChanged();
            }
        }

        public string SeasonNumber
        {
            get => _seasonNumber;
            set
            {
                if (string.Equals(_seasonNumber, value, StringComparison.Ordinal)) return;
                _seasonNumber = value;
                InvokePropertyChanged();
            }
        }

        public string Genre
        {
            get => _genre;
            set
            {
                if (string.Equals(_genre, value, StringComparison.Ordinal)) return;
                _genre = value;
                InvokePropertyChanged();
            }
        }

        public string TitleDescription
        {
            get => _titleDescription;
            set
            {
                if (string.Equals(_titleDescription, value, StringComparison.Ordinal)) return;
                _titleDescription = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// A plain flag that nothing in this class resets. Once set to true it stays true until a
        /// caller assigns false, and assigning true again raises nothing.
        /// </summary>
        public bool IsPlayClicked
        {
            get => _isPlayClicked;
            set
            {
                if (_isPlayClicked == value) return;
                _isPlayClicked = value;
                InvokePropertyChanged();
            }
        }

        public int? AgeRating
        {
            get => _ageRating;
            set
            {
                // Nullable comparison: null equals null, and null never equals a number, so moving
                // between "no rating" and 0 still notifies.
                if (AgeRating == value) return;
                _ageRating = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// Kept separately from AgeRating. Clearing AgeRating to null does not clear this text, so
        /// the two can disagree unless the caller updates both.
        /// </summary>
        public string AgeRatingDescription
        {
            get => _ageRatingDescription;
            set
            {
                if (string.Equals(_ageRatingDescription, value, StringComparison.Ordinal)) return;
                _ageRatingDescription = value;
                InvokePropertyChanged();
            }
        }

        public bool IsAdultContent
        {
            get => _isAdultContent;
            set
            {
                if (_isAdultContent == value) return;
                _isAdultContent = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// Get-only with no assignment here, so it stays null on this type.
        /// </summary>
        public BelberelNavigationModel AssetNavigationParameter { get; }

        /// <summary>
        /// Holds the zero value of PlayButtonType until assigned. Because that value equals the
        /// default, assigning it first to a new row raises no notification.
        /// </summary>
        public PlayButtonType PlayButtonType
        {
            get => _playButtonType;
            set
            {
                if (_playButtonType == value) return;
                _playButtonType = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// Not computed from CanWatchAsset, HasPlayableStream or the access flags. Each is stored
        /// and notified on its own, so the row shows whatever combination a caller sets, including
        /// CanPlay true with HasPlayableStream false.
        /// </summary>
        public bool CanPlay
        {
            get => _canPlay;
            set
            {
                if (_canPlay == value) return;
                _canPlay = value;
                InvokePropertyChanged();
            }
        }

        public bool IsWatched
        {
            get => _isWatched;
            set
            {
                if (_isWatched == value) return;
                _isWatched = value;
                InvokePropertyChanged();
            }
        }

        public bool IsPlaySectionVisible
        {
            get => _isPlaySectionVisible;
            set
            {
                if (_isPlaySectionVisible == value) return;
                _isPlaySectionVisible = value;
                InvokePropertyChanged();
            }
        }

        public bool IsPpv
        {
            get => _isPpv;
            set
            {
                if (_isPpv == value) return;
                _isPpv = value;
                InvokePropertyChanged();
            }
        }

        public bool IsNPvrEnabled
        {
            get => _isNPvrEnabled;
            set
            {
                if (_isNPvrEnabled == value) return;
                _isNPvrEnabled = value;
                InvokePropertyChanged();
            }
        }

        public bool IsLPvrEnabled
        {
            get => _isLPvrEnabled;
            set
            {
                if (_isLPvrEnabled == value) return;
                _isLPvrEnabled = value;
                InvokePropertyChanged();
            }
        }

        public bool IsCatchupEnabled
        {
            get => _isCatchupEnabled;
            set
            {
                if (_isCatchupEnabled == value) return;
                _isCatchupEnabled = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// The blackout and allowance flags all start false. A new row therefore reads as not
        /// blacked out but also as not allowed in package or region, and a caller that sets only
        /// IsBlackouted leaves both allowances false.
        /// </summary>
        public bool IsBlackouted
        {
            get => _isBlackouted;
            set
            {
                if (_isBlackouted == value) return;
                _isBlackouted = value;
                InvokePropertyChanged();
            }
        }

        public bool IsAllowedInPackage
        {
            get => _isAllowedInPackage;
            set
            {
                if (_isAllowedInPackage == value) return;
                _isAllowedInPackage = value;
                InvokePropertyChanged();
            }
        }

        public bool IsAllowedInRegion
        {
            get => _isAllowedInRegion;
            set
            {
                if (_isAllowedInRegion == value) return;
                _isAllowedInRegion = value;
                InvokePropertyChanged();
            }
        }

        public bool HasPlayableStream
        {
            get => _hasPlayableStream;
            set
            {
                if (_hasPlayableStream == value) return;
                _hasPlayableStream = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// IsRecorded and IsScheduled are independent fields with no check between them, so both
        /// may be true at the same time.
        /// </summary>
        public bool IsRecorded
        {
            get => _isRecorded;
            set
            {
                if (_isRecorded == value) return;
                _isRecorded = value;
                InvokePropertyChanged();
            }
        }

        public bool IsScheduled
        {
            get => _isScheduled;
            set
            {
                if (_isScheduled == value) return;
                _isScheduled = value;
                InvokePropertyChanged();
            }
        }

        public bool CanRecord
        {
            get => _canRecord;
            set
            {
                if (_canRecord == value) return;
                _canRecord = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// Starts at the zero value of its enum and is not tied to CanRecordNetworkPvr or
        /// CanRecordLocalPvr. Setting either flag leaves RecordingType unchanged.
        /// </summary>
        public RecordingType RecordingType
        {
            get => _recordingType;
            set
            {
                if (_recordingType == value) return;
                _recordingType = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// Get-only and never assigned here, so it is always false for an indicator row.
        /// </summary>
        public bool IsCurrent { get; }

        public double ProgressSeconds
        {
            get => _progressSeconds;
            set
            {
                // Exact double equality; a value that differs only by rounding still counts as a
                // change and notifies.
                if (_progressSeconds == value) return;
                _progressSeconds = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// There is no range check here. Any double, including a negative value, is stored and
        /// notified as given, with no link to DurationSeconds.
        /// </summary>
        public double WatchingProgress
        {
            get => _watchingProgress;
            set
            {
                // If the field already holds NaN, NaN == NaN is false. Assigning NaN again
                // therefore passes this check and notifies on every call, and the same holds for
                // ProgressSeconds.
                if (_watchingProgress == value) return;
                _watchingProgress = value;
                InvokePropertyChanged();
            }
        }

        public bool CanWatchAsset
        {
            get => _canWatchAsset;
            set
            {
                if (_canWatchAsset == value) return;
                _canWatchAsset = value;
                InvokePropertyChanged();
            }
        }

        public string MetadataImage
        {
            get => _metadataImage;
            set
            {
                if (string.Equals(_metadataImage, value, StringComparison.Ordinal)) return;
                _metadataImage = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// Description and SeriesDescription are separate fields, and neither falls back to the
        /// other when it is null.
        /// </summary>
        public string Description
        {
            get => _description;
            set
            {
                if (string.Equals(_description, value, StringComparison.Ordinal)) return;
                _description = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// Accepts any int, including 0 or a negative number. It is not linked to ProgressSeconds,
        /// WatchingProgress, or Start and Stop.
        /// </summary>
        public int DurationSeconds
        {
            get => _durationSeconds;
            set
            {
                if (_durationSeconds == value) return;
                _durationSeconds = value;
                InvokePropertyChanged();
            }
        }

        public bool IsNuragoEnabled
        {
            get => _isNuragoEnabled;
            set
            {
                if (_isNuragoEnabled == value) return;
                _isNuragoEnabled = value;
                InvokePropertyChanged();
            }
        }

        public bool IsTimeshiftEnabled
        {
            get => _isTimeshiftEnabled;
            set
            {
                if (_isTimeshiftEnabled == value) return;
                _isTimeshiftEnabled = value;
                InvokePropertyChanged();
            }
        }

        public string MainGenre
        {
            get => _mainGenre;
            set
            {
                if (string.Equals(_mainGenre, value, StringComparison.Ordinal)) return;
                _mainGenre = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// Get-only and never assigned here, so it stays null; callers that enumerate it must
        /// handle null.
        /// </summary>
        public IEnumerable<string> GenreCodenames { get; }

        /// <summary>
        /// StartPosition and TimeshiftSeconds are stored side by side with no check between them.
        /// Setting IsTimeshiftEnabled to false does not clear TimeshiftSeconds.
        /// </summary>
        public int StartPosition
        {
            get => _startPosition;
            set
            {
                if (_startPosition == value) return;
                _startPosition = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// Null and null are equal here; going between null and 0 counts as a change.
        /// </summary>
        public int? TimeshiftSeconds
        {
            get => _timeshiftSeconds;
            set
            {
                if (_timeshiftSeconds == value) return;
                _timeshiftSeconds = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// Starts at 0, so assigning 0 to a new row raises nothing. No check ties ChannelId to
        /// ChannelCodename or ChannelName; all three are set separately.
        /// </summary>
        public int ChannelId
        {
            get => _channelId;
            set
            {
                if (_channelId == value) return;
                _channelId = value;
                InvokePropertyChanged();
            }
        }

        public string ChannelCodename
        {
            get => _channelCodename;
            set
            {
                if (string.Equals(_channelCodename, value, StringComparison.Ordinal)) return;
                _channelCodename = value;
                InvokePropertyChanged();
            }
        }

        public string ChannelName
        {
            get => _channelName;
            set
            {
                if (string.Equals(_channelName, value, StringComparison.Ordinal)) return;
                _channelName = value;
                InvokePropertyChanged();
            }
        }

        public bool IsChannelPublished
        {
            get => _isChannelPublished;
            set
            {
                if (_isChannelPublished == value) return;
                _isChannelPublished = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// A non-null ChannelIcon does not make IsChannelIconVisible true. The two are set and
        /// notified separately, so an icon path can be present while the icon is hidden.
        /// </summary>
        public string ChannelIcon
        {
            get => _channelIcon;
            set
            {
                if (string.Equals(_channelIcon, value, StringComparison.Ordinal)) return;
                _channelIcon = value;
                InvokePropertyChanged();
            }
        }

        public bool IsChannelIconVisible
        {
            get => _isChannelIconVisible;
            set
            {
                if (_isChannelIconVisible == value) return;
                _isChannelIconVisible = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// Start and Stop are get-only and never set, so both hold default(DateTimeOffset) on this
        /// row.
        /// </summary>
        public DateTimeOffset Start { get; }

        public DateTimeOffset Stop { get; }

        /// <summary>
        /// Stored on its own. Setting it does not change IsPpv, IsAllowedInPackage or
        /// IsAllowedInRegion.
        /// </summary>
        public bool IsFreeAccess
        {
            get => _isFreeAccess;
            set
            {
                if (_isFreeAccess == value) return;
                _isFreeAccess = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// Equals on a List compares references. Assigning the same list instance after changing
        /// its items does not notify; the UI updates only when a new list instance is assigned.
        /// Setting null when the field is already null also does nothing.
        /// </summary>
        public List<TileMediaTrack> AvailableAudioTracks
        {
            get => _audioTracks;
            set
            {
                if (Equals(AvailableAudioTracks, value)) return;
                _audioTracks = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// Reference comparison as with the audio tracks: change the items and assign a new list to
        /// have the UI pick it up.
        /// </summary>
        public List<TileMediaTrack> AvailableSubtitles
        {
            get => _subtitles;
            set
            {
                if (Equals(AvailableSubtitles, value)) return;
                _subtitles = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// Reference comparison again: editing items in place raises no change notification.
        /// </summary>
        public List<TileQualityDataModel> QualityLevels
        {
            get => _qualityLevels;
            set
            {
                if (Equals(QualityLevels, value)) return;
                _qualityLevels = value;
                InvokePropertyChanged();
            }
        }

        /// <summary>
        /// Starts at the zero value of its enum. It is not tied to CellType, which stays fixed to
        /// the indicator cell whatever AssetType holds.
        /// </summary>
        public AssetType AssetType
        {
            get => _assetType;
            set
            {
                if (_assetType == value) return;
                _assetType = value;
                InvokePropertyChanged();
            }
        }

        public string SeriesDescription
        {
            get => _seriesDescription;
            set
            {
                if (string.Equals(_seriesDescription, value, StringComparison.Ordinal)) return;
                _seriesDescription = value;
                InvokePropertyChanged();
            }
        }

        #endregion

        #region Local fields

        #region ITvGuideTileModel

        /// <summary>
        /// Backing fields for the interface properties; each is written only by its own setter,
        /// after the equality check.
        /// </summary>
        private bool _canRecordNetworkPvr;
        private bool _canRecordLocalPvr;
        private bool _hasBeenWatched;
        private string _title;
        private string _subtitle;
        private string _titleWithSubtitle;
        private string _seasonEpisodeShortForm;
        private string _genreWithSeasonEpisode;
        private string _episodeNumber;
        private string _seasonNumber;
        private string _genre;
        private string _titleDescription;
        private bool _isPlayClicked;
        private int? _ageRating;
        private string _ageRatingDescription;
        private bool _isAdultContent;
        private PlayButtonType _playButtonType;
        private bool _canPlay;
        private bool _isWatched;
        private bool _isPlaySectionVisible;
        private bool _isPpv;
        private bool _isNPvrEnabled;
        private bool _isLPvrEnabled;
        private bool _isCatchupEnabled;
        private bool _isBlackouted;
        private bool _isAllowedInPackage;
        private bool _isAllowedInRegion;
        private bool _hasPlayableStream;
        private bool _isRecorded;
        private bool _isScheduled;
        private bool _canRecord;
        private RecordingType _recordingType;
        private double _progressSeconds;
        private double _watchingProgress;
        private bool _canWatchAsset;
        private string _metadataImage;
        private string _description;
        private int _durationSeconds;
        private bool _isNuragoEnabled;
        private bool _isTimeshiftEnabled;
        private string _mainGenre;
        private int _startPosition;
        private int? _timeshiftSeconds;
        private int _channelId;
        private string _channelCodename;
        private string _channelName;
        private bool _isChannelPublished;
        private string _channelIcon;
        private bool _isChannelIconVisible;
        private bool _isFreeAccess;
        /// <summary>
        /// Named differently from its property, AvailableAudioTracks. It keeps the caller's list
        /// reference rather than a copy, so the caller's later edits to that list show through the
        /// getter without any notification.
        /// </summary>
        private List<TileMediaTrack> _audioTracks;
        private List<TileMediaTrack> _subtitles;
        private List<TileQualityDataModel> _qualityLevels;
        private AssetType _assetType;
        private string _seriesDescription;

        #endregion

        #endregion
    }
}
