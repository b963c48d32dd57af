using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Models;
using Dordenor.Belberel.Tiles.Denormalization;
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.XF.Tiles.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// Bindable model for one video item. Every setter returns early when the value has not
    /// changed, so the UI gets a change notification only for real changes.
    /// </summary>
    public partial class TalladexAssetModel : AssetModel, ICoverImageSizeModel, ITileWatchingStatus, ITilePermissions,
        ITileFreeAccessMode, IRecordingStatusModel, ITileProgress, ITileTiming, IAssetType, IFavoriteAssetModel,
        IAccessibilityData, IStarredAssetModel, IEpgAvailabilityDescriptionModel, IEpgAssetPermissionModel, IBaseTileModel, IBaseChannelData, IEpgAssetRecordingStatusModel
    {
        #region Fields

        /// <summary>
        /// This starts as an empty gallery so bindings never see null here until a gallery is
        /// assigned. Every other reference field starts as null.
        /// </summary>
        private AssetPhotoGalleryModel _photoGalleryImagesModel = new AssetPhotoGalleryModel();
        private string _assetTime;
        private string _dateDescription;
        private string _dateHeader;
        private bool _isAvailabilityToInfoVisible;
        private bool _isAvailabilityFromInfoVisible;
        private string _availabilityToDescription;
        private string _availabilityFromDescription;
        private bool _isAvailabilityInfoVisible;
        private string _availabilityDescription;
        private string _timeGenreDescription;
        private string _timeDescription;
        private string _imageDescription;
        private string _titleWithNextPrefix;
        private string _seriesId;
        private string _croppedChannelIcon;
        private double _additionalVideosCollectionViewHeight;
        private List<TilePurchaseOptionDataModel> _purchaseOptions;
        private Dictionary<string, List<PersonDataModel>> _people;
        private ThreadSafeObservableCollection<LabelModel> _metaDataList;
        private ThreadSafeObservableCollection<AdditionalVideosModel> _additionalVideosAssets;
        private ThreadSafeObservableCollection<IBaseTileModel> _similarAssets;
        private List<CollectionContentDataModel> _collections;
        private bool _isCasting;
        private bool _isCatchup;
        private string _toggleFavoriteVodControlText;
        private List<TileMediaFileTimeMarker> _mediaFileTimeMarkers;
        private double _coverImageHeight;
        private double _coverImageWidth;
        private bool _canPlay;
        private bool _isWatched;
        private bool _isPlaySectionVisible;
        private bool _hasAudioDescription;
        private bool _hasSignLanguage;
        private bool _hasSubtitles;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets asset time.
        /// </summary>
        public string AssetTime
        {
            get => _assetTime;
            set
            {
                // string.Equals with two arguments compares by ordinal value and treats two nulls
                // as equal. Setting null over null therefore raises no notification.
                if (string.Equals(_assetTime, value))
                    return;

                _assetTime = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets date description shown in item tile.
        /// </summary>
        public string DateDescription
        {
            get => _dateDescription;
            set
            {
                if (string.Equals(_dateDescription, value))
                    return;

                _dateDescription = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets date header shown in tile detail
        /// </summary>
        public string DateHeader
        {
            get => _dateHeader;
            set
            {
                if (string.Equals(_dateHeader, value))
                    return;

                _dateHeader = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets if availability to part of detail info is visible.
        /// </summary>
        public bool IsAvailabilityToInfoVisible
        {
            get => _isAvailabilityToInfoVisible;
            set
            {
                if (_isAvailabilityToInfoVisible == value)
                    return;

                _isAvailabilityToInfoVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets if availability from part of detail info is visible.
        /// </summary>
        public bool IsAvailabilityFromInfoVisible
        {
            get => _isAvailabilityFromInfoVisible;
            set
            {
                if (_isAvailabilityFromInfoVisible == value)
                    return;

                _isAvailabilityFromInfoVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets description of availability to detail info
        /// </summary>
        public string AvailabilityToDescription
        {
            get => _availabilityToDescription;
            set
            {
                if (string.Equals(_availabilityToDescription, value))
                    return;

                _availabilityToDescription = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets description of availability from detail info
        /// </summary>
        public string AvailabilityFromDescription
        {
            get => _availabilityFromDescription;
            set
            {
                if (string.Equals(_availabilityFromDescription, value))
                    return;

                _availabilityFromDescription = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets if availability info is visible.
        /// </summary>
        public bool IsAvailabilityInfoVisible
        {
            get => _isAvailabilityInfoVisible;
            set
            {
                if (_isAvailabilityInfoVisible == value)
                    return;

                _isAvailabilityInfoVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets description of availability
        /// </summary>
        public string AvailabilityDescription
        {
            get => _availabilityDescription;
            set
            {
                if (string.Equals(_availabilityDescription, value))
                    return;

                _availabilityDescription = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets time+genre description displayed in detail.
        /// </summary>
        public string TimeGenreDescription
        {
            get => _timeGenreDescription;
            set
            {
                if (string.Equals(_timeGenreDescription, value))
                    return;

                _timeGenreDescription = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets time displayed on card.
        /// </summary>
        public string TimeDescription
        {
            get => _timeDescription;
            set
            {
                if (string.Equals(_timeDescription, value))
                    return;

                _timeDescription = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets description of picture.
        /// </summary>
        public string ImageDescription
        {
            get => _imageDescription;
            set
            {
                if (string.Equals(_imageDescription, value))
                    return;

                _imageDescription = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets title with inscription Next: or Then:.
        /// </summary>
        public string TitleWithNextPrefix
        {
            get => _titleWithNextPrefix;
            set
            {
                if (string.Equals(_titleWithNextPrefix, value))
                    return;

                _titleWithNextPrefix = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets series id.
        /// </summary>
        public string SeriesId
        {
            get => _seriesId;
            set
            {
                if (string.Equals(_seriesId, value))
                    return;

                _seriesId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets cropped channel icon.
        /// </summary>
        public string CroppedChannelIcon
        {
            get => _croppedChannelIcon;
            set
            {
                if (string.Equals(_croppedChannelIcon, value))
                    return;

                _croppedChannelIcon = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets additional video collection view height.
        /// </summary>
        public double AdditionalVideosCollectionViewHeight
        {
            get => _additionalVideosCollectionViewHeight;
            set
            {
                // Exact double comparison is used, so a height that differs only by rounding still
                // raises a notification.
                if (_additionalVideosCollectionViewHeight == value)
                    return;

                _additionalVideosCollectionViewHeight = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets collection of purchase options including catchup.
        /// </summary>
        public List<TilePurchaseOptionDataModel> PurchaseOptions
        {
            get => _purchaseOptions;
            set
            {
                // This compares the list reference, not its contents. Changing items inside the
                // same list raises no notification, so assign a new list to refresh bindings.
                if (Equals(PurchaseOptions, value))
                    return;

                _purchaseOptions = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets photo gallery model.
        /// </summary>
        public AssetPhotoGalleryModel PhotoGalleryImagesModel
        {
            get => _photoGalleryImagesModel;
            set
            {
                // Reference comparison, unless the gallery type overrides Equals. Changes made
                // inside the existing gallery do not notify through this property.
                if (Equals(_photoGalleryImagesModel, value))
                    return;

                _photoGalleryImagesModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets people.
        /// </summary>
        public Dictionary<string, List<PersonDataModel>> People
        {
            get => _people;
            set
            {
                // Reference comparison of the dictionary, so adding people to the current
                // dictionary does not notify. Replace the dictionary to refresh bindings.
                if (Equals(People, value))
                    return;

                _people = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets meta data items.
        /// </summary>
        public ThreadSafeObservableCollection<LabelModel> MetaDataList
        {
            get => _metaDataList;
            set
            {
                // The collection's own change events cover item edits. This setter only notifies
                // when a different collection instance is assigned.
                if (Equals(MetaDataList, value))
                    return;

                _metaDataList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets collection of additional videos.
        /// </summary>
        public ThreadSafeObservableCollection<AdditionalVideosModel> AdditionalVideosAssets
        {
            get => _additionalVideosAssets;
            set
            {
                if (Equals(AdditionalVideosAssets, value))
                    return;

                _additionalVideosAssets = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets collection of similar assets.
        /// </summary>
        public ThreadSafeObservableCollection<IBaseTileModel> SimilarAssets
        {
            get => _similarAssets;
            set
            {
                if (Equals(SimilarAssets, value))
                    return;

                _similarAssets = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets collection of collections containing asset.
        /// </summary>
        public List<CollectionContentDataModel> Collections
        {
            get => _collections;
            set
            {
                if (Equals(Collections, value))
                    return;

                _collections = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets if asset is played in casting mode.
        /// </summary>
        public bool IsCasting
        {
            get => _isCasting;
            set
            {
                if (_isCasting == value)
                    return;

                _isCasting = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets if asset is catchup.
        /// </summary>
        public bool IsCatchup
        {
            get => _isCatchup;
            set
            {
                if (_isCatchup == value)
                    return;

                _isCatchup = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Text for the favourites toggle on video-on-demand items. It follows the same rule of
        /// notifying only on real changes.
        /// </summary>
        public string ToggleFavoriteVodControlText
        {
            get => _toggleFavoriteVodControlText;
            set
            {
                if (string.Equals(_toggleFavoriteVodControlText, value))
                    return;

                _toggleFavoriteVodControlText = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets media file time markers.
        /// </summary>
        public List<TileMediaFileTimeMarker> MediaFileTimeMarkers
        {
            get => _mediaFileTimeMarkers;
            set
            {
                // Reference comparison, so marker edits made in place stay silent until a new list
                // is assigned.
                if (Equals(MediaFileTimeMarkers, value))
                    return;

                _mediaFileTimeMarkers = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets poster image height.
        /// </summary>
        public double CoverImageHeight
        {
            get => _coverImageHeight;
            set
            {
                if (_coverImageHeight == value)
                    return;

                _coverImageHeight = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets poster image width.
        /// </summary>
        public double CoverImageWidth
        {
            get => _coverImageWidth;
            set
            {
                if (_coverImageWidth == value)
                    return;

                _coverImageWidth = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets whether can play.
        /// </summary>
        public bool CanPlay
        {
            get => _canPlay;
            set
            {
                if (_canPlay == value)
                    return;

                _canPlay = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets if this asset has been watched.
        /// </summary>
        public bool IsWatched
        {
            get => _isWatched;
            set
            {
                if (_isWatched == value)
                    return;

                _isWatched = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets if the play section in tile card is visible.
        /// </summary>
        public bool IsPlaySectionVisible
        {
            get => _isPlaySectionVisible;
            set
            {
                if (_isPlaySectionVisible == value)
                    return;

                _isPlaySectionVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets if asset has audio description.
        /// </summary>
        public bool HasAudioDescription
        {
            get => _hasAudioDescription;
            set
            {
                if (_hasAudioDescription == value)
                    return;

                _hasAudioDescription = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets if asset has sign language.
        /// </summary>
        public bool HasSignLanguage
        {
            get => _hasSignLanguage;
            set
            {
                if (_hasSignLanguage == value)
                    return;

                _hasSignLanguage = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets if asset has subtitles.
        /// </summary>
        public bool HasSubtitles
        {
            get => _hasSubtitles;
            set
            {
                if (_hasSubtitles == value)
                    return;

                _hasSubtitles = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Sets permissions for asset.
        /// </summary>
        /// <param name="itemPermission">Permission for tile.</param>
        /// <param name="isUserLoggedIn">Determines if the user is logged in.</param>
        public void SetPermissions(PermissionResponse itemPermission, bool? isUserLoggedIn = null)
        {
            // A missing permission answer leaves playback off; every flag below falls back to its
            // closed state except the play section.
            CanPlay = itemPermission?.CanPlay ?? default;
            // Only an explicit true counts as blackout, so a null answer or a null flag clears any
            // earlier blackout state.
            IsBlackouted = itemPermission?.IsBlackouted == true;
            
            // if we get null for this belberel flag, by default it is true
            IsPlaySectionVisible = itemPermission?.IsPlayAvailable ?? true;
            // Missing stream, package and region flags read as false, so a null answer shows the
            // item as not playable, not in package and not in region.
            HasPlayableStream = itemPermission?.HasPlayableStream ?? false;
            IsAllowedInPackage = itemPermission?.IsAllowedInPackage ?? false;
            IsAllowedInRegion = itemPermission?.IsAllowedInRegion ?? false;
            // The favourites toggle needs both a media item and a known logged-in user; a null
            // login state hides it, the same as logged out.
            IsToggleFavoritesControlVisible = AssetType == AssetType.MediaItem && (isUserLoggedIn ?? false);
            // The starred toggle shows for every asset type except events, again only when login
            // is known to be true. A media item that is logged in gets both toggles.
            IsToggleStarredControlVisible = AssetType != AssetType.Event && (isUserLoggedIn ?? false);
        }

        #endregion
    }
}
