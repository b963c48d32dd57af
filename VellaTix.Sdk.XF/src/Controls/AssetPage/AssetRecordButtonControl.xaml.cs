/*
 * A button with a bindable AssetType that colours its border and text from it: the app's
 * "ColorSecondary" resource for Undefined, Audio and Video, and transparent for any other type.
 */
using VellaTix.Sdk.Abstractions.Data;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls.AssetPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetRecordButtonControl : ExtendedButton
    {
        /// <summary>
        /// Defaults to Undefined, so an unset button starts in the secondary colour; the callback
        /// runs on each change.
        /// </summary>
        public static readonly BindableProperty AssetTypeProperty = BindableProperty.Create(
            nameof(AssetType),
            typeof(AssetType),
            typeof(AssetRecordButtonControl),
            AssetType.Undefined,
            BindingMode.OneWay,
            propertyChanged: AssetTypePropertyChanged);

        public AssetRecordButtonControl()
        {
            InitializeComponent();
        }

        public AssetType AssetType
        {
            get => (AssetType) GetValue(AssetTypeProperty);
            set
            {
                // Equal values return early, so the callback's write-back below stops here.
                if (AssetType == value)
                    return;

                SetValue(AssetTypeProperty, value);
                OnPropertyChanged();
            }
        }

        private static void AssetTypePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is not AssetRecordButtonControl button)
                return;

            // A null value is treated as Undefined.
            button.AssetType = newValue != null ? (AssetType) newValue : AssetType.Undefined;

            // Any type not listed below keeps this transparent colour, which hides the border and
            // text.
            var color = Color.Transparent;
            switch (button.AssetType)
            {
                case AssetType.Undefined:
                case AssetType.Audio:
                case AssetType.Video:
                    color = (Color) Application.Current.Resources["ColorSecondary"];
                    break;
            }

            button.BorderColor = color;
            button.TextColor = color;
        }
    }
}
