/*
 * Bindable description of an image: its address, caption text and size. Each setter raises a
 * change notification only when the value differs.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public class AssetImage : BaseModel
    {
        private double height;
        private double width;
        private string url;
        private string photoDescription;

        public AssetImage()
        {
        }

        /// <summary>
        /// Width and height arrive as nullable integers and are widened to double. A null leaves
        /// that dimension at its default of 0; for example, height 200 and width null give Height
        /// 200 and Width 0.
        /// </summary>
        public AssetImage(string url, string photoDescription, int? height, int? width)
        {
            Url = url;
            PhotoDescription = photoDescription;
            

            if (height != null)
                Height = height.Value;

            if (width != null)
                Width = width.Value;
        }

        public double Height
        {
            get => height;
            set
            {
                // Double equality is exact and NaN never equals itself, so assigning NaN raises a
                // notification every time.
                if (height == value)
                    return;
                height = value;
                RaisePropertyChanged(nameof(Height));
            }
        }

        public double Width
        {
            get => width;
            set
            {
                if (width == value)
                    return;
                width = value;
                RaisePropertyChanged(nameof(Width));
            }
        }

        public string Url
        {
            get => url;
            set
            {
                if (url == value)
                    return;
                url = value;
                RaisePropertyChanged(nameof(Url));
            }
        }

        public string PhotoDescription
        {
            get => photoDescription;
            set
            {
                if (photoDescription == value)
                    return;
                photoDescription = value;
                RaisePropertyChanged(nameof(PhotoDescription));
            }
        }
    }
}
