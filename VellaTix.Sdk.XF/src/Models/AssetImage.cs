/*
 * Bindable description of one asset image: its URL, caption text, size, whether it is the main
 * image, and a collection height. Each setter stores the value and raises PropertyChanged only
 * when it differs from the current one, so repeated assignments do not refresh bound views.
 */
using Dordenor.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    public class AssetImage : BaseModel
    {
        private bool isMain;
        private double height;
        private double width;
        private string url;
        private string photoDescription;
        private double heightOfCollection;

        public AssetImage()
        {
        }

        public AssetImage(
            string url,
            string photoDescription,
            int? height,
            int? width)
        {
            Url = url;
            PhotoDescription = photoDescription;
            // Missing dimensions become 0; this constructor leaves IsMain false and
            // HeightOfCollection at 0.
            Height = height ?? 0;
            Width = width ?? 0;
        }

        public bool IsMain
        {
            get => isMain;
            set
            {
                if (isMain != value)
                {
                    isMain = value;
                    OnPropertyChanged();
                }
            }
        }

        public double Height
        {
            get => height;
            set
            {
                // Sizes are compared exactly with !=, so any change, however small, notifies; NaN
                // never equals itself, so assigning NaN notifies every time.
                if (height != value)
                {
                    height = value;
                    OnPropertyChanged();
                }
            }
        }

        public double Width
        {
            get => width;
            set
            {
                if (width != value)
                {
                    width = value;
                    OnPropertyChanged();
                }
            }
        }

        public string Url
        {
            get => url;
            set
            {
                // string.Equals compares ordinally and treats two nulls as equal, so setting null
                // over null raises nothing.
                if (!string.Equals(url, value))
                {
                    url = value;
                    OnPropertyChanged();
                }
            }
        }

        public string PhotoDescription
        {
            get => photoDescription;
            set
            {
                if (!string.Equals(photoDescription, value))
                {
                    photoDescription = value;
                    OnPropertyChanged();
                }
            }
        }

        public double HeightOfCollection
        {
            get => heightOfCollection;
            set
            {
                if (heightOfCollection != value)
                {
                    heightOfCollection = value;
                    OnPropertyChanged();
                }
            }
        }
    }
}
