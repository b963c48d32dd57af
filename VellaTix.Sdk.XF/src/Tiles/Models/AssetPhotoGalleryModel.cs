/*
 * Describes one gallery image with its list and carousel URLs, size, description and selected URL.
 * It can also carry a collection of further AssetPhotoGalleryModel items, so one instance may act
 * as the gallery that holds the others. Every setter skips the write when the new value equals the
 * stored one. Otherwise it stores the value and calls OnPropertyChanged with the property's name.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using System;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    public class AssetPhotoGalleryModel : BaseModel
    {
        /// <summary>
        /// The element type is this class itself, so each item can in turn hold its own
        /// PhotoGalleryImages, and nothing here limits the depth.
        /// </summary>
        private ThreadSafeObservableCollection<AssetPhotoGalleryModel> _photoGalleryImages;
        private string _selectedPhotoGalleryImageUrl;
        private double _height;
        private double _width;
        private string _listImageUrl;
        private string _carouselImageUrl;
        private string _photoDescription;

        public ThreadSafeObservableCollection<AssetPhotoGalleryModel> PhotoGalleryImages
        {
            get => _photoGalleryImages;
            set
            {
                // Reads through the getter, which returns the field, so the check matches the
                // other setters. Items added to or removed from the existing collection never pass
                // through this setter; only replacing the collection instance does.
                if (Equals(PhotoGalleryImages, value))
                {
                    return;
                }

                _photoGalleryImages = value;
                OnPropertyChanged(nameof(PhotoGalleryImages));
            }
        }

        public string SelectedPhotoGalleryImageUrl
        {
            get => _selectedPhotoGalleryImageUrl;
            set
            {
                // Ordinal, case-sensitive comparison, so URLs differing only in letter case count
                // as a change, as do null and an empty string.
                if (string.Equals(_selectedPhotoGalleryImageUrl, value, StringComparison.Ordinal))
                {
                    return;
                }

                _selectedPhotoGalleryImageUrl = value;
                OnPropertyChanged(nameof(SelectedPhotoGalleryImageUrl));
            }
        }

        public double Height
        {
            get => _height;
            set
            {
                // Plain double equality is used here. Setting NaN twice stores and notifies both
                // times because NaN never equals itself, while -0.0 is ignored when 0.0 is stored.
                if (_height == value)
                {
                    return;
                }

                _height = value;
                OnPropertyChanged(nameof(Height));
            }
        }

        public double Width
        {
            get => _width;
            set
            {
                // Same double comparison as Height, so width and height can change independently,
                // each raising its own notification.
                if (_width == value)
                {
                    return;
                }

                _width = value;
                OnPropertyChanged(nameof(Width));
            }
        }

        /// <summary>
        /// Url of image meant to be displayed in the
        /// list of images
        /// </summary>
        public string ListImageUrl
        {
            get => _listImageUrl;
            set
            {
                if (string.Equals(_listImageUrl, value, StringComparison.Ordinal))
                {
                    return;
                }

                _listImageUrl = value;
                OnPropertyChanged(nameof(ListImageUrl));
            }
        }

        /// <summary>
        /// Url of image that is displayed on the page as carousel
        /// </summary>
        public string CarouselImageUrl
        {
            get => _carouselImageUrl;
            set
            {
                if (string.Equals(_carouselImageUrl, value, StringComparison.Ordinal))
                {
                    return;
                }

                _carouselImageUrl = value;
                OnPropertyChanged(nameof(CarouselImageUrl));
            }
        }

        public string PhotoDescription
        {
            get => _photoDescription;
            set
            {
                if (string.Equals(_photoDescription, value, StringComparison.Ordinal))
                {
                    return;
                }

                _photoDescription = value;
                OnPropertyChanged(nameof(PhotoDescription));
            }
        }
    }
}
