/*
 * Holds the bindable state of a tile: permission flags, recording and scheduling state, channel
 * details, air times, progress and the asset type. Every settable property stores a value only
 * when it differs from the current one and then raises a change notification through the base
 * class helper, so bindings refresh once per real change. IsPlayVisible and IsCurrent are computed
 * on read, and the setters of the properties they depend on notify them as well. SetPermissions
 * fills the permission flags from a response and then picks the play button type, so AssetType
 * should be assigned before it is called.
 */
using System;
using System.Collections.Generic;
using Dordenor.Belberel.Tiles.Denormalization;
using Dordenor.Sdk.Abstractions.Models;
using Belberel.Sdk.Abstractions.Data;
using Belberel.Sdk.Abstractions.Models;
using Belberel.Sdk.Portable.Utils;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    /// <summary>
    /// Extends the base tile model and implements IPermissionsModel; IsAdultContent, AgeRating and
    /// SetPermissions are virtual so a derived tile can change them.
    /// </summary>
    public class TalladexBaseTileModel : BaseTileModel, IPermissionsModel
    {
        private bool _canRecord;
        private bool _isPlayClicked;
        /// <summary>
        /// Stores the list reference that was assigned; the setter does not copy it.
        /// </summary>
        private List<TileRegionRestriction> _regionRestrictions;
        private bool _isRegionRestrictionEnabled;
        private bool _isRegionInfoVisible;
        private bool _isSetToRecord;
        private bool _isSeriesRecordingEnabled;
        private string _seriesId;
        private bool _isPpv;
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
        /// <summary>
        /// Starts true, matching the value SetPermissions falls back to when no permission data is
        /// given, so the play section shows until told otherwise.
        /// </summary>
        private bool _isPlaySectionVisible = true;
        private DateTimeOffset _start;
        private DateTimeOffset _stop;
        private bool _isBlackouted;
        private bool _isPpvEnabled;
        private bool _isNPvrEnabled;
        private bool _isLPvrEnabled;
        private bool _isCatchupEnabled;
        private bool _isAllowedInPackage;
        private bool _isAllowedInRegion;
        private bool _isFreeAccess;
        private bool _isRecorded;
        private bool _isScheduled;
        private bool _isSeriesScheduled;
        private int _recordingId;
        private string _recordingSeriesId;
        private int _recordingOrderId;
        private DateTimeOffset? _retentionTime;
        private double _progress;
        private double _watchingProgress;
        /// <summary>
        /// Holds the enum's zero value until it is set; both SetPermissions and IsCurrent read it.
        /// </summary>
        private AssetType _assetType;
        
        public bool CanRecord
        {
            get => _canRecord;
            set
            {
                // Equality guard shared by all setters here: assigning the current value neither
                // stores it nor notifies, so repeated identical updates do not refresh bindings.
                if (_canRecord == value)
                {
                    return;
                }

                _canRecord = value;
                OnPropertyChanged(_ => _.CanRecord);
            }
        }

        /// <summary>
        /// Setting this to true turns IsPlayVisible false.
        /// </summary>
        public bool IsPlayClicked
        {
            get => _isPlayClicked;
            set
            {
                if (_isPlayClicked == value)
                {
                    return;
                }

                _isPlayClicked = value;
                // IsPlayVisible reads this flag, so it is notified too, ahead of the flag's own
                // change.
                OnPropertyChanged(_ => _.IsPlayVisible);
                OnPropertyChanged(_ => _.IsPlayClicked);
            }
        }

        /// <summary>
        /// True only while the tile is neither watched nor clicked: with IsWatched and
        /// IsPlayClicked both false it is true, and if either is true it is false. It has no field
        /// of its own, so it relies on both setters raising its notification.
        /// </summary>
        public bool IsPlayVisible => !IsWatched && !IsPlayClicked;

        /// <summary>
        /// Accepts null, and moving between null and a list counts as a change and notifies.
        /// </summary>
        public List<TileRegionRestriction> RegionRestrictions
        {
            get => _regionRestrictions;
            set
            {
                // object.Equals on two lists compares references, so adding to or removing from
                // the same list instance is not detected; a different list must be assigned to
                // raise a notification.
                if (Equals(_regionRestrictions, value))
                {
                    return;
                }

                _regionRestrictions = value;
                OnPropertyChanged(_ => _.RegionRestrictions);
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
                OnPropertyChanged(_ => _.IsRegionRestrictionEnabled);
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
                OnPropertyChanged(_ => _.IsRegionInfoVisible);
            }
        }

        public bool IsSetToRecord
        {
            get => _isSetToRecord;
            set
            {
                if (_isSetToRecord == value)
                {
                    return;
                }

                _isSetToRecord = value;
                OnPropertyChanged(_ => _.IsSetToRecord);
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
                OnPropertyChanged(_ => _.IsSeriesRecordingEnabled);
            }
        }

        public string SeriesId
        {
            get => _seriesId;
            set
            {
                // Ordinal comparison: strings that differ only in case count as different and
                // notify, while null to null is no change.
                if (string.Equals(_seriesId, value, StringComparison.Ordinal))
                {
                    return;
                }

                _seriesId = value;
                OnPropertyChanged(_ => _.SeriesId);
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
                OnPropertyChanged(_ => _.IsPpv);
            }
        }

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
                OnPropertyChanged(_ => _.CanPlay);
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
                // Changing the watched state changes IsPlayVisible as well, so both notifications
                // fire.
                OnPropertyChanged(_ => _.IsPlayVisible);
                OnPropertyChanged(_ => _.IsWatched);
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

                _hasPlayableStream = value;
                OnPropertyChanged(_ => _.HasPlayableStream);
            }
        }

        /// <summary>
        /// Virtual so a derived tile can supply its own adult flag; this version stores and
        /// notifies like the other properties.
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
                OnPropertyChanged(_ => _.IsAdultContent);
            }
        }

        public virtual int? AgeRating
        {
            get => _ageRating;
            set
            {
                // Nullable comparison: null to null is no change, while null to a rating or a
                // rating to null is a change.
                if (Equals(_ageRating, value))
                {
                    return;
                }

                _ageRating = value;
                OnPropertyChanged(_ => _.AgeRating);
            }
        }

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
                OnPropertyChanged(_ => _.ChannelId);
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
                OnPropertyChanged(_ => _.ChannelCodename);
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
                OnPropertyChanged(_ => _.ChannelName);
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
                OnPropertyChanged(_ => _.IsChannelPublished);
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
                OnPropertyChanged(_ => _.ChannelIcon);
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
                OnPropertyChanged(_ => _.IsChannelIconVisible);
            }
        }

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
                OnPropertyChanged(_ => _.PlayButtonType);
            }
        }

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
                OnPropertyChanged(_ => _.IsPlaySectionVisible);
            }
        }

        public DateTimeOffset Start
        {
            get => _start;
            set
            {
                // DateTimeOffset equality compares the UTC instant, so a value with the same
                // instant but a different offset is treated as unchanged, and the stored offset
                // stays as it was.
                if (Equals(_start, value))
                {
                    return;
                }

                _start = value;
                OnPropertyChanged(_ => _.Start);
            }
        }

        public DateTimeOffset Stop
        {
            get => _stop;
            set
            {
                // Uses the same instant-based comparison as Start.
                if (Equals(_stop, value))
                {
                    return;
                }

                _stop = value;
                OnPropertyChanged(_ => _.Stop);
            }
        }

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
                OnPropertyChanged(_ => _.IsBlackouted);
            }
        }

        public bool IsPpvEnabled
        {
            get => _isPpvEnabled;
            set
            {
                if (_isPpvEnabled == value)
                {
                    return;
                }

                _isPpvEnabled = value;
                OnPropertyChanged(_ => _.IsPpvEnabled);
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
                OnPropertyChanged(_ => _.IsNPvrEnabled);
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
                OnPropertyChanged(_ => _.IsLPvrEnabled);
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
                OnPropertyChanged(_ => _.IsCatchupEnabled);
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
                OnPropertyChanged(_ => _.IsAllowedInPackage);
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
                OnPropertyChanged(_ => _.IsAllowedInRegion);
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
                OnPropertyChanged(_ => _.IsFreeAccess);
            }
        }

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
                OnPropertyChanged(_ => _.IsRecorded);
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
                OnPropertyChanged(_ => _.IsScheduled);
            }
        }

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
                OnPropertyChanged(_ => _.IsSeriesScheduled);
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
                OnPropertyChanged(_ => _.RecordingId);
            }
        }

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
                OnPropertyChanged(_ => _.RecordingSeriesId);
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
                OnPropertyChanged(_ => _.RecordingOrderId);
            }
        }

        public DateTimeOffset? RetentionTime
        {
            get => _retentionTime;
            set
            {
                // Two nulls count as equal; otherwise the same instant-based check as Start
                // applies to the wrapped value.
                if (Equals(_retentionTime, value))
                {
                    return;
                }

                _retentionTime = value;
                OnPropertyChanged(_ => _.RetentionTime);
            }
        }

        public double Progress
        {
            get => _progress;
            set
            {
                // Exact double comparison: any tiny difference notifies, and NaN never equals
                // itself, so assigning NaN notifies every time.
                if (_progress == value)
                {
                    return;
                }

                _progress = value;
                OnPropertyChanged(_ => _.Progress);
            }
        }

        public double WatchingProgress
        {
            get => _watchingProgress;
            set
            {
                // Uses the same exact comparison as Progress; this value is stored separately and
                // is not derived from Progress here.
                if (_watchingProgress == value)
                {
                    return;
                }

                _watchingProgress = value;
                OnPropertyChanged(_ => _.WatchingProgress);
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
                // IsCurrent depends on the asset type, so it is notified before AssetType itself.
                OnPropertyChanged(_ => _.IsCurrent);
                OnPropertyChanged(_ => _.AssetType);
            }
        }

        /// <summary>
        /// True only for the CurrentEntry asset type; it is computed on each read, and its
        /// notification comes from the AssetType setter.
        /// </summary>
        public bool IsCurrent { get => AssetType == AssetType.CurrentEntry; }

        /// <summary>
        /// Copies the permission response into the tile's flags and then sets the play button type.
        /// With a null response, every flag except IsPlaySectionVisible becomes false, and a null
        /// isUserLoggedIn is treated as logged out.
        /// </summary>
        public virtual void SetPermissions(PermissionResponse itemPermission, bool? isUserLoggedIn)
        {
            // Each assignment goes through its property setter, so only flags whose value actually
            // changes raise a notification.
            CanPlay = itemPermission?.CanPlay ?? false;
            IsBlackouted = itemPermission?.IsBlackouted ?? false;
            // Defaults to true rather than false, so a missing response hides nothing in the play
            // section; this matches the field's initial value.
            IsPlaySectionVisible = itemPermission?.IsPlayAvailable ?? true;
            HasPlayableStream = itemPermission?.HasPlayableStream ?? false;
            // Package and region access both default to false on a null response, so a tile
            // without permission data is treated as allowed in neither.
            IsAllowedInPackage = itemPermission?.IsAllowedInPackage ?? false;
            IsAllowedInRegion = itemPermission?.IsAllowedInRegion ?? false;
            // Branches on the current AssetType, so assigning AssetType after this call leaves in
            // place a play button chosen for the old type.
            if (AssetType == AssetType.Vod)
            {
                // For VOD the button follows CanPlay alone: CanPlay true gives Play, while false
                // or a null response gives NotAvailable.
                PlayButtonType = itemPermission?.CanPlay == true ? PlayButtonType.Play : PlayButtonType.NotAvailable;
            }
            else
            {
                // Other asset types defer to EpgUtil. This call runs after the permission flags
                // above are assigned, so the model it receives already carries them.
                PlayButtonType = EpgUtil.CalculatePlayButtonType(this, isUserLoggedIn ?? false);
            }
        }
    }
}
