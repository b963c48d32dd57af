/*
 * Declares the bindable properties of the partial AssetCellControl, which carry cell and image
 * sizes, image URLs, text styles and a few layout defaults for data binding. It also adds a helper
 * that hides the cover image and channel icon when a tile has no cover image.
 */
using Xamarin.Forms;
using VellaTix.Sdk.Portable.Extensions;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    public partial class AssetCellControl
    {
        #region Bindable Props

        /// <summary>
        /// Properties created without a default value start at their type's default: 0 for the
        /// double sizes, false for the flags and null for the URL strings.
        /// </summary>
        public static readonly BindableProperty CellWidthProperty =
            BindableProperty.Create(nameof(CellWidth), typeof(double), typeof(AssetCellControl));

        public static readonly BindableProperty CellHeightProperty =
            BindableProperty.Create(nameof(CellHeight), typeof(double), typeof(AssetCellControl));

        public static readonly BindableProperty IsMixImageVisibleProperty =
           BindableProperty.Create(nameof(IsMixImageVisible), typeof(bool), typeof(AssetCellControl));

        public static readonly BindableProperty MixImageHeightProperty =
           BindableProperty.Create(nameof(MixImageHeight), typeof(double), typeof(AssetCellControl));

        public static readonly BindableProperty MixImageWidthProperty =
           BindableProperty.Create(nameof(MixImageWidth), typeof(double), typeof(AssetCellControl));

        public static readonly BindableProperty MixImageUrlProperty =
           BindableProperty.Create(nameof(MixImageUrl), typeof(string), typeof(AssetCellControl));

        public static readonly BindableProperty CoverImageHeightProperty =
          BindableProperty.Create(nameof(CoverImageHeight), typeof(double), typeof(AssetCellControl));

        public static readonly BindableProperty CoverImageWidthProperty =
          BindableProperty.Create(nameof(CoverImageWidth), typeof(double), typeof(AssetCellControl));
        public static readonly BindableProperty CoverImageUrlProperty =
         BindableProperty.Create(nameof(CoverImageUrl), typeof(string), typeof(AssetCellControl));

        /// <summary>
        /// The default style is looked up by key in Application.Current.Resources only once, when
        /// the static fields are initialized. An application must therefore be current before the
        /// type is first used, and later resource changes do not alter this default.
        /// </summary>
        public static readonly BindableProperty TitleTextStyleProperty =
            BindableProperty.Create(nameof(TitleTextStyle), typeof(Style), typeof(AssetCellControl),
                Application.Current.Resources.GetResourceOrDefault<Style>("AssetCellTitleStyle"));

        public static readonly BindableProperty SubtitleTextStyleProperty =
            BindableProperty.Create(nameof(SubtitleTextStyle), typeof(Style), typeof(AssetCellControl),
                Application.Current.Resources.GetResourceOrDefault<Style>("AssetCellSubtitleStyle"));

        /// <summary>
        /// Defaults to 50.0 and is registered under the literal name given here instead of through
        /// nameof.
        /// </summary>
        public static readonly BindableProperty GradientHeightProperty =
            BindableProperty.Create("GradientHeightProperty", typeof(double), typeof(AssetCellControl), 50.0);

        /// <summary>
        /// Defaults to 1.0, which makes the channel icon fully opaque.
        /// </summary>
        public static readonly BindableProperty ChannelIconOpacityProperty =
            BindableProperty.Create("ChannelIconOpacityProperty", typeof(double), typeof(AssetCellControl), 1.0);

        /// <summary>
        /// The default Thickness(8, 0, 8, 0) gives 8 units of margin on the left and right and none
        /// at the top and bottom.
        /// </summary>
        public static readonly BindableProperty LogoMarginOnChannelTileProperty =
            BindableProperty.Create("LogoMarginOnChannelTile", typeof(Thickness), typeof(AssetCellControl), new Thickness(8, 0, 8, 0));

        public static readonly BindableProperty IsRemoveRecordVisibleProperty =
            BindableProperty.Create(nameof(IsRemoveRecordVisible), typeof(bool), typeof(AssetCellControl));

        #endregion

        /// <summary>
        /// Layout of a tile without a cover image: the empty cover and the channel logo are
        /// hidden, the poster placeholder and the title are shown instead.
        /// </summary>
        private void SetNoPosterUi()
        {
            // Only these two elements change here, and both stay hidden until other code sets
            // IsVisible again.
            CoverImage.IsVisible = false;
            ChannelIcon.IsVisible = false;
        }
    }
}
