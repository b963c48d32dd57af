/*
 * Holds the display state of one additional video entry: its media file, title, gallery images,
 * play button kind, two visibility flags and whether it was watched. Every setter follows the same
 * rule. It compares the new value with the stored one and returns without effect when they match.
 * Otherwise it stores the value and calls OnPropertyChanged with that property's name, so repeated
 * writes of an equal value raise nothing.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Models;
using System;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    public class AdditionalVideosModel : BaseModel
    {
        private AssetPhotoGalleryModel _photoGalleryModel;
        private MediaFileDataModel _mediaFile;
        private bool _isPlayButtonVisible;
        private string _title;
        private PlayButtonType _playButtonType;
        private bool _isPlayVisible;
        private bool _isWatched;

        public AdditionalVideosModel()
        {
        }

        #region Public properties

        public AssetPhotoGalleryModel PhotoGalleryImages
        {
            get => _photoGalleryModel;
            set
            {
                // Equals here is the static object.Equals(object, object). Two nulls count as
                // equal, and otherwise the stored value's own Equals decides, so a different
                // instance that compares equal is not stored.
                if (Equals(_photoGalleryModel, value))
                {
                    return;
                }

                _photoGalleryModel = value;
                OnPropertyChanged(nameof(PhotoGalleryImages));
            }
        }

        public MediaFileDataModel MediaFile
        {
            get => _mediaFile;
            set
            {
                // Uses the same comparison as the gallery setter, so assigning null when the file
                // is already null raises no change.
                if (Equals(_mediaFile, value))
                {
                    return;
                }

                _mediaFile = value;
                OnPropertyChanged(nameof(MediaFile));
            }
        }

        public bool IsPlayButtonVisible
        {
            get => _isPlayButtonVisible;
            set
            {
                if (_isPlayButtonVisible == value)
                {
                    return;
                }

                _isPlayButtonVisible = value;
                OnPropertyChanged(nameof(IsPlayButtonVisible));
            }
        }

        public string Title
        {
            get => _title;
            set
            {
                // Ordinal comparison is case-sensitive, so changing "Trailer" to "trailer" is
                // stored and notified, while null and an empty string count as different values.
                if (string.Equals(_title, value, StringComparison.Ordinal))
                {
                    return;
                }

                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        public PlayButtonType PlayButtonType
        {
            get => _playButtonType;
            set
            {
                // Enum values compare by their underlying number, so only a different member
                // passes this check.
                if (_playButtonType == value)
                {
                    return;
                }

                _playButtonType = value;
                OnPropertyChanged(nameof(PlayButtonType));
            }
        }

        public bool IsPlayVisible
        {
            get => _isPlayVisible;
            set
            {
                if (_isPlayVisible == value)
                {
                    return;
                }

                _isPlayVisible = value;
                OnPropertyChanged(nameof(IsPlayVisible));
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
                OnPropertyChanged(nameof(IsWatched));
            }
        }

        #endregion
    }
}
