using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    #region Contract
    /// <summary>
    /// Xaml staticresource for Logo control's Logo_Text/Logo_Channel/Logo_VOD style
    /// <examples>
    /// <para>Logo_Channel: channel logo</para>
    /// <para>Logo_VOD: vod content logo</para>
    /// </examples>
    /// </summary>
    /// <example>
    /// <code>
    /// LogoMarginOnChannelTile="{StaticResource XamarinAndroid.Tiles.PosterChannelTile.Logo_Channel}"
    /// </code>
    /// </example>
    #endregion
	public partial class AssetCellControl : StackLayout
	{
        #region Constructors
        /// <summary>
        /// constructor
        /// </summary>
		public AssetCellControl()
		{
			// Creates the named XAML elements, among them TitleLabel and CoverPoster, which the
			// CoverImageUrl setter uses. Nothing may touch them before this call.
			InitializeComponent();
		}
        #endregion

        #region Properties

        /// <summary>
        /// gets or sets the cell width
        /// </summary>
        /// <example>
        /// <code>
        /// CellWidth="{StaticResource XamarinAndroid.Tiles.PosterChannelTile.Width}"
        /// </code>
        /// </example>
        #region CellWidth
        /// <summary>
        /// gets or sets the cell width
        /// </summary>
        /// <example>
        /// <code>
        /// CellWidth="{StaticResource XamarinAndroid.Tiles.PosterChannelTile.Width}"
        /// </code>
        /// </example>
        public double CellWidth
        {
            // This is an unboxing cast, so CellWidthProperty must store a double. A boxed int
            // default such as 0 would make it throw InvalidCastException.
            get { return (double)GetValue(CellWidthProperty); }
            set
            {
                // Exact floating-point compare: 100 and 100.0 count as equal, but NaN never equals
                // itself, so assigning NaN always calls SetValue and raises the notification
                // again.
                if (CellWidth != value)
                {
                    SetValue(CellWidthProperty, value);
                    // OnPropertyChanged takes the caller's member name, so this notification is
                    // named CellWidth.
                    OnPropertyChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// gets or sets the cell height
        /// </summary>
        /// <example>
        /// <code>
        /// CellHeight="{StaticResource XamarinAndroid.Tiles.PosterChannelTile.Height}"
        /// </code>
        /// </example>
        #region CellHeight
        /// <summary>
        /// gets or sets the cell height
        /// </summary>
        /// <example>
        /// <code>
        /// CellHeight="{StaticResource XamarinAndroid.Tiles.PosterChannelTile.Height}"
        /// </code>
        /// </example>
        public double CellHeight
        {
            get { return (double)GetValue(CellHeightProperty); }
            set
            {
                if (CellHeight != value)
                {
                    SetValue(CellHeightProperty, value);
                    OnPropertyChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// gets or sets MixImage is visible
        /// </summary>
        #region IsMixImageVisible
        /// <summary>
        /// gets or sets MixImage is visible
        /// </summary>
        public bool IsMixImageVisible
        {
            // Unboxing cast: the property must hold a bool, or this throws.
            get { return (bool)GetValue(IsMixImageVisibleProperty); }
            set
            {
                if (IsMixImageVisible != value)
                {
                    SetValue(IsMixImageVisibleProperty, value);
                    OnPropertyChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// gets or sets the MixImage height
        /// </summary>
        #region MixImage_Height
        /// <summary>
        /// gets or sets the MixImage height
        /// </summary>
        public double MixImageHeight
        {
            get { return (double)GetValue(MixImageHeightProperty); }
            set
            {
                if (MixImageHeight != value)
                {
                    SetValue(MixImageHeightProperty, value);
                    OnPropertyChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// gets or sets the MixImage width
        /// </summary>
        #region MixImage_Width
        /// <summary>
        /// gets or sets the MixImage width
        /// </summary>
        public double MixImageWidth
        {
            get { return (double)GetValue(MixImageWidthProperty); }
            set
            {
                if (MixImageWidth != value)
                {
                    SetValue(MixImageWidthProperty, value);
                    OnPropertyChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// gets or sets the MixImage url
        /// </summary>
        #region MixImageUrl
        /// <summary>
        /// gets or sets the MixImage url
        /// </summary>
        public string MixImageUrl
        {
            get { return (string)GetValue(MixImageUrlProperty); }
            set
            {
                // Ordinal comparison: null matches null, and addresses that differ only in letter
                // case count as different and are stored.
                if (!string.Equals(MixImageUrl, value, StringComparison.Ordinal))
                {
                    SetValue(MixImageUrlProperty, value);
                    OnPropertyChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// gets or sets CoverImage height
        /// </summary>
        /// <example>
        /// <code>
        /// CoverImageHeight="{StaticResource XamarinAndroid.Tiles.PosterChannelTile.CoverImage_Height}"
        /// </code>
        /// </example>
        #region CoverImage_Height
        /// <summary>
        /// gets or sets CoverImage height
        /// </summary>
        /// <example>
        /// <code>
        /// CoverImageHeight="{StaticResource XamarinAndroid.Tiles.PosterChannelTile.CoverImage_Height}"
        /// </code>
        /// </example>
        public double CoverImageHeight
        {
            get { return (double)GetValue(CoverImageHeightProperty); }
            set
            {
                if (CoverImageHeight != value)
                {
                    SetValue(CoverImageHeightProperty, value);
                    OnPropertyChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// gets or sets CoverImage width
        /// </summary>
        /// <example>
        /// <code>
        /// CoverImageWidth="{StaticResource XamarinAndroid.Tiles.PosterChannelTile.CoverImage_Width}"
        /// </code>
        /// </example>
        #region CoverImage_Width
        /// <summary>
        /// gets or sets CoverImage width
        /// </summary>
        /// <example>
        /// <code>
        /// CoverImageWidth="{StaticResource XamarinAndroid.Tiles.PosterChannelTile.CoverImage_Width}"
        /// </code>
        /// </example>
        public double CoverImageWidth
        {
            get { return (double)GetValue(CoverImageWidthProperty); }
            set
            {
                if (CoverImageWidth != value)
                {
                    SetValue(CoverImageWidthProperty, value);
                    OnPropertyChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// gets or sets CoverImage url
        /// </summary>
        #region CoverImageUrl
        /// <summary>
        /// gets or sets CoverImage url
        /// </summary>
        public string CoverImageUrl
        {
            get { return (string)GetValue(CoverImageUrlProperty); }
            set
            {
                // The fallback below runs only when code calls this setter. Bindings, styles and
                // XAML attributes write CoverImageUrlProperty through SetValue and skip this CLR
                // wrapper.
                if (!string.Equals(CoverImageUrl, value, StringComparison.Ordinal))
                {
                    SetValue(CoverImageUrlProperty, value);
                    OnPropertyChanged();

                    // This reads the value just stored, so both null and an empty string switch
                    // the tile to the no-poster layout. A non-empty address changes nothing else
                    // here.
                    if (string.IsNullOrEmpty(CoverImageUrl))
                    {
                        TitleLabel.IsVisible = true;

                        SetNoPosterUi();

                        // CoverPoster is assigned by InitializeComponent, and this check keeps the
                        // branch from throwing while the field is still unset.
                        if (CoverPoster != null)
                        {
                            CoverPoster.IsVisible = true;
                            // The placeholder goes to CoverPoster and not to CoverImageUrl, so the
                            // property still reads null or empty afterwards.
                            CoverPoster.Source = ResourceApp.NoPosterPath;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// gets or sets style for title
        /// </summary>
        /// <example>
        /// <code>
        /// TitleTextStyle="{StaticResource Tiles.Title_LandscapeTile}"
        /// </code>
        /// </example>
        #region TitleTextStyle
        /// <summary>
        /// gets or sets style for title
        /// </summary>
        /// <example>
        /// <code>
        /// TitleTextStyle="{StaticResource Tiles.Title_LandscapeTile}"
        /// </code>
        /// </example>
        public Style TitleTextStyle
        {
            get { return (Style)GetValue(TitleTextStyleProperty); }
            set
            {
                // object.Equals accepts null on either side, so clearing the style with null after
                // one was set counts as a change.
                if (!Equals(TitleTextStyle, value))
                {
                    SetValue(TitleTextStyleProperty, value);
                    OnPropertyChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// gets or sets style for subtitle
        /// </summary>
        /// <example>
        /// <code>
        /// SubtitleTextStyle="{StaticResource Tiles.Subtitle_LandscapeTile}"
        /// </code>
        /// </example>
        #region SubtitleTextStyle
        /// <summary>
        /// gets or sets style for subtitle
        /// </summary>
        /// <example>
        /// <code>
        /// SubtitleTextStyle="{StaticResource Tiles.Subtitle_LandscapeTile}"
        /// </code>
        /// </example>
        public Style SubtitleTextStyle
        {
            get { return (Style)GetValue(SubtitleTextStyleProperty); }
            set
            {
                if (!Equals(SubtitleTextStyle, value))
                {
                    SetValue(SubtitleTextStyleProperty, value);
                    OnPropertyChanged();

                }
            }
        }
        #endregion

        /// <summary>
        /// gets or sets LinearGradient height(gradient between poster and gray background)
        /// </summary>
        /// <example>
        /// <code>
        /// GradientHeight="{StaticResource XamarinAndroid.Tiles.PosterChannelTile.Gradient_Height}"
        /// </code>
        /// </example>
        #region GradientHeight
        /// <summary>
        /// gets or sets LinearGradient height(gradient between poster and gray background)
        /// </summary>
        /// <example>
        /// <code>
        /// GradientHeight="{StaticResource XamarinAndroid.Tiles.PosterChannelTile.Gradient_Height}"
        /// </code>
        /// </example>
        public double GradientHeight
        {
            get { return (double)GetValue(GradientHeightProperty); }
            set
            {
                if (GradientHeight != value)
                {
                    SetValue(GradientHeightProperty, value);
                    OnPropertyChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// gets or sets ChannelIcon opacity
        /// </summary>
        #region ChannelIcon_Opacity
        /// <summary>
        /// gets or sets ChannelIcon opacity
        /// </summary>
        public double ChannelIconOpacity
        {
            get { return (double)GetValue(ChannelIconOpacityProperty); }
            set
            {
                if (ChannelIconOpacity != value)
                {
                    SetValue(ChannelIconOpacityProperty, value);
                    OnPropertyChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// gets or sets ChannelIcon margin
        /// </summary>
        /// <example>
        /// <code>
        /// LogoMarginOnChannelTile="{StaticResource XamarinAndroid.Tiles.PosterChannelTile.Logo_Channel}"
        /// </code>
        /// </example>
        #region LogoMarginOnChannelTile
        /// <summary>
        /// gets or sets ChannelIcon margin
        /// </summary>
        /// <example>
        /// <code>
        /// LogoMarginOnChannelTile="{StaticResource XamarinAndroid.Tiles.PosterChannelTile.Logo_Channel}"
        /// </code>
        /// </example>
        public Thickness LogoMarginOnChannelTile
        {
            // Unboxing cast: the property must hold a Thickness, or this throws.
            get { return (Thickness)GetValue(LogoMarginOnChannelTileProperty); }
            set
            {
                // Thickness is a value type, so this compares the four sides and not references. A
                // margin with the same four sides as the current one is not stored again.
                if (LogoMarginOnChannelTile != value)
                {
                    SetValue(LogoMarginOnChannelTileProperty, value);
                    OnPropertyChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// gets or sets IsRemoveRecordVisible
        /// </summary>
        #region IsRemoveRecordVisible
        /// <summary>
        /// gets or sets IsRemoveRecordVisible
        /// </summary>
        public bool IsRemoveRecordVisible
        {
            get { return (bool)GetValue(IsRemoveRecordVisibleProperty); }
            set
            {
                if (IsRemoveRecordVisible != value)
                {
                    SetValue(IsRemoveRecordVisibleProperty, value);
                    OnPropertyChanged();
                }
            }
        }
        #endregion

        #endregion
    }
}
