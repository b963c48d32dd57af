/*
 * Shows a grid tile for a TalladexListTileModel, with optional contrast label colours and an
 * age-rating icon; its three images are cleared while the cell is off screen and rebound when it
 * appears.
 */
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
	public partial class AssetCell : DordenorGridViewControl.FastCell
    {
        /// <summary>
        /// Read only in InitializeCell, so it must be set before that runs to change the label
        /// colours.
        /// </summary>
        protected bool useOverlayTextColor;

        protected override void InitializeCell()
		{
			InitializeComponent();

			if (useOverlayTextColor)
			{
                TitleLabel.TextColor = (Color)Application.Current.Resources["ColorPrimaryContrast"];
                SubtitleLabel.TextColor = (Color)Application.Current.Resources["ColorPrimaryContrastLight"];
            }
		}

        public override void OnBindingContextUpdated(bool isNewBindingContext)
        {
			var model = BindingContext as TalladexListTileModel;
			// On iOS, or for any other binding context, the age-rating icon keeps its current
			// text.
			if (model == null || Device.RuntimePlatform == Device.iOS)
				return;

			AgeRatingIcon.AgeRatingText = null;
			AgeRatingIcon.AgeRatingText = model.AgeRating?.ToString();
		}

		public override void OnCellDisappeared()
		{
			base.OnCellDisappeared();

			CoverImage.Source = null;
			ChannelIcon.Source = null;
			CoverPoster.Source = null;
		}
		
		public override void OnCellAppearing()
		{
			base.OnCellAppearing();

			// Rebinding restores the sources cleared in OnCellDisappeared from the current binding
			// context.
			CoverImage.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, "CoverImageUrl");
			ChannelIcon.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, "ChannelIcon");
			CoverPoster.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, "CoverPosterUrl");
		}
	}
}
