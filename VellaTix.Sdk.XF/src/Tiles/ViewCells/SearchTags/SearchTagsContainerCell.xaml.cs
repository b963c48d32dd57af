/*
 * Lays out a cell of search tags either as a single scrolling row or as a wrapping flow grid,
 * chosen by the device config flag ShowSearchTagsInWrapModel. When the binding context is a
 * SearchCarouselLiveData, the tags are filled on the main thread into the container that matches
 * the mode. When the context is a SearchTagsContainerTileModel, the subheader and the matching
 * container are shown and sized instead. In both sizing paths, a single-collection view gets the
 * ScreenWidthDIuWithDoubleContentMargin width and zero padding, and any other view gets
 * ScreenWidthDIu with padding from resources.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells.SearchTags
{
    public partial class SearchTagsContainerCell : FastCell
    {
        /// <summary>
        /// Created once in InitializeCell and reused for every later binding of this cell.
        /// </summary>
        private Tiles.ViewCells.SearchTags.SearchTags searchTags;

        protected override void InitializeCell()
        {
            InitializeComponent();
            
            searchTags = new Tiles.ViewCells.SearchTags.SearchTags();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            var model = BindingContext;

            // Only a SearchCarouselLiveData context fills tags; any other context, null included,
            // leaves the current tags as they are.
            if (model is SearchCarouselLiveData tileModel)
            {
                var deviceConfig = SingletonUtil.Resolve<IDeviceConfig>();
                // Read on the calling thread and captured, so the queued fill uses the mode in
                // force at binding time.
                var isFlow = deviceConfig.ShowSearchTagsInWrapModel;
                
                // Filling is queued because it changes the visual tree, which Xamarin.Forms allows
                // only on the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // The cast gives both branches the common type Layout<View>, so one FillTags
                    // call serves either container.
                    var viewToFill = !isFlow ? (Layout<View>) TagsContent : TagsFlowContent;
                
                    searchTags.FillTags(viewToFill, tileModel, isFlow);
                });
            }
        }
        
        public override void OnBindingContextUpdated(bool isNewBindingContext)
        {
            base.OnBindingContextUpdated(isNewBindingContext);

            // The flag is read again here so the chosen subheader and tag container agree on the
            // mode.
            if (BindingContext is SearchTagsContainerTileModel tileModel)
            {
                var isFlow = SingletonUtil.Resolve<IDeviceConfig>().ShowSearchTagsInWrapModel;
                
                var subheader = isFlow ? SubheaderFlow : Subheader;

                // Sized before the mode branch, so the subheader is set up in both modes.
                SetupSubheader(subheader, tileModel.IsSingleCollectionView);
                
                if (isFlow)
                {
                    SetFlowTags(tileModel);
                    // Returning here keeps SetNormalTags from running and reversing the visibility
                    // that SetFlowTags just set.
                    return;
                }

                SetNormalTags(tileModel);
            }
        }

        /// <summary>
        /// Shows the scrolling row and hides the flow grid, then sizes the scroll view and its
        /// padding by the single-collection rule.
        /// </summary>
        private void SetNormalTags(SearchTagsContainerTileModel tileModel)
        {
            NormalTags.IsVisible = true;
            FlowTags.IsVisible = false;
            
            if (tileModel.IsSingleCollectionView)
            {
                ScrollView.WidthRequest = Application.Current.Resources.GetResourceOrDefault<double>("ScreenWidthDIuWithDoubleContentMargin");
                TagsContent.Padding = new Thickness(0);
                return;
            }
            
            ScrollView.WidthRequest = Application.Current.Resources.GetResourceOrDefault<double>("ScreenWidthDIu");
            TagsContent.Padding = Application.Current.Resources.GetResourceOrDefault<OnIdiom<Thickness>>("HorizontalContentThickness");
        }
        
        /// <summary>
        /// Mirror of SetNormalTags for wrap mode, sizing FlowGrid and TagsFlowContent instead.
        /// </summary>
        private void SetFlowTags(SearchTagsContainerTileModel tileModel)
        {
            NormalTags.IsVisible = false;
            FlowTags.IsVisible = true;
            
            if (tileModel.IsSingleCollectionView)
            {
                FlowGrid.WidthRequest = Application.Current.Resources.GetResourceOrDefault<double>("ScreenWidthDIuWithDoubleContentMargin");
                TagsFlowContent.Padding = new Thickness(0);
                return;
            }
            
            FlowGrid.WidthRequest = Application.Current.Resources.GetResourceOrDefault<double>("ScreenWidthDIu");
            TagsFlowContent.Padding = Application.Current.Resources.GetResourceOrDefault<OnIdiom<Thickness>>("HorizontalContentThickness");
        }

        /// <summary>
        /// Uses the same width rule as the tag containers, but a view that is not single-collection
        /// takes its padding from CellSubheaderMargin.
        /// </summary>
        private void SetupSubheader(Controls.SubheaderControl subheader, bool isSingleCollectionView)
        {
            if (isSingleCollectionView)
            {
                subheader.WidthRequest = Application.Current.Resources.GetResourceOrDefault<double>("ScreenWidthDIuWithDoubleContentMargin");
                subheader.SubheaderPadding = new Thickness(0);
                return;
            }
            
            subheader.WidthRequest = Application.Current.Resources.GetResourceOrDefault<double>("ScreenWidthDIu");
            subheader.SubheaderPadding = Application.Current.Resources.GetResourceOrDefault<OnIdiom<Thickness>>("CellSubheaderMargin");
        }
    }
}
