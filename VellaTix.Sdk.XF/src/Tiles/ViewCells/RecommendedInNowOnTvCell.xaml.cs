/*
 * Shows the cover and channel images of a recommendation tile; on iOS they are bound once at
 * setup, while elsewhere they are set by hand on every binding-context change.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Dordenor.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Tiles.Models;
using FFImageLoading.Forms;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
	public partial class RecommendedInNowOnTvCell : FastCell
    {
	    protected override void InitializeCell()
	    {
	        // Must run first, since it creates CoverImage and ChannelImage.
	        InitializeComponent();
	        if (Device.RuntimePlatform == Device.iOS)
	        {
	            CoverImage.SetBinding(CachedImage.SourceProperty, "CoverImageUrl");
	            ChannelImage.SetBinding(CachedImage.SourceProperty, "ChannelIcon");
            }
        }

        public override void OnBindingContextUpdated(bool isNewBindingContext)
        {
            // iOS returns here because its bindings already follow the context.
            if (BindingContext == null || Device.RuntimePlatform == Device.iOS)
            {
                return;
            }
            
            var tile = BindingContext as RecommendationTileModel;
            if (tile == null)
            {
                return;
            }            
            
            // Clearing first means a reused cell drops its previous images before the new sources
            // are assigned.
            CoverImage.Source = null;
            ChannelImage.Source = null;
            
            CoverImage.Source = tile.CoverImageUrl;
            ChannelImage.Source = tile.ChannelIcon;
        }
    }
}
