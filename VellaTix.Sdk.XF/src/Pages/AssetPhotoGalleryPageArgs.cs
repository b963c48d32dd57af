/*
 * Mutable holder for two strings, AssetId and SelectedUrl, both null until set.
 */
namespace VellaTix.Sdk.XF.Pages {
    public class AssetPhotoGalleryPageArgs {
        public string AssetId {
            get;
            set;
        }
        public string SelectedUrl {
            get;
            set;
        }
    }
}
