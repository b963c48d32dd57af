/*
 * Holds the gallery page's bindable state: the image collection and the URL of the image to show
 * first. Each setter raises a change notification only when the new value differs from the stored
 * one.
 */
namespace VellaTix.Sdk.XF.Controllers
{
    using Abstractions.LiveData;
    using Abstractions.Models;
    using Portable.RealmDb;
    using System;
    using System.Collections.Generic;

    public class AssetPhotoGalleryModel : BaseModel
    {
        private IReadOnlyCollection<AssetGalleryImage> photoGalleryImages;

        public IReadOnlyCollection<AssetGalleryImage> PhotoGalleryImages
        {
            get => photoGalleryImages;
            set
            {
                // Assigning the same instance again, or null when the field is already null,
                // returns early without notifying.
                if (Equals(photoGalleryImages, value))
                    return;

                photoGalleryImages = value;
                RaisePropertyChanged(nameof(PhotoGalleryImages));
            }
        }

        private string selectedPhotoGalleryImageUrl;

        public string SelectedPhotoGalleryImageUrl
        {
            get => selectedPhotoGalleryImageUrl;
            set
            {
                // The comparison is ordinal, so two URLs that differ only in letter case count as
                // a change and do notify.
                if (string.Equals(selectedPhotoGalleryImageUrl, value, StringComparison.Ordinal))
                    return;

                selectedPhotoGalleryImageUrl = value;
                RaisePropertyChanged(nameof(SelectedPhotoGalleryImageUrl));
            }
        }
    }
}
