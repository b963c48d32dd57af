/*
 * Lays out a reusable cell that shows a subheader above a nested grid view. After the cell's XAML
 * is built, each binding-context update reads widths and paddings from application resources,
 * choosing them by whether the bound tile model is a single collection view.
 */
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    public partial class SearchChannelsContainer : FastCell
    {

        protected override void InitializeCell()
        {
            InitializeComponent();
            // Exposes the XAML-created grid through NestedGridView, so this must run after
            // InitializeComponent has created DordenorGridView.
            NestedGridView = DordenorGridView;
        }


        public override void OnBindingContextUpdated(bool isNewBindingContext)
        {
            base.OnBindingContextUpdated(isNewBindingContext);
            // Any other binding context, including null, leaves whatever layout values the
            // previous binding set.
            if (BindingContext is SearchChannelContainerTileModel bindingContext)
            {
                if (bindingContext.IsSingleCollectionView)
                {
                    // In single-collection mode the subheader's padding comes from a
                    // platform-specific resource, and the grid's content padding is zeroed.
                    Subheader.WidthRequest = Xamarin.Forms.Application.Current.Resources.GetResourceOrDefault<double>("ScreenWidthDIuWithDoubleContentMargin");
                    Subheader.SubheaderPadding = Application.Current.Resources.GetResourceOrDefault<OnPlatform<Thickness>>("CellSearchSubheaderMargin");
                    DordenorGridView.ContentPadding = new Thickness(0);
                }
                else
                {
                    // Otherwise the subheader and the grid both read the same horizontal padding
                    // resource, so they get the same inset.
                    Subheader.WidthRequest = Xamarin.Forms.Application.Current.Resources.GetResourceOrDefault<double>("ScreenWidthDIu");
                    Subheader.SubheaderPadding = Xamarin.Forms.Application.Current.Resources.GetResourceOrDefault<Thickness>("DoubleContentPaddingHorizontal");
                    DordenorGridView.ContentPadding = Xamarin.Forms.Application.Current.Resources.GetResourceOrDefault<Thickness>("DoubleContentPaddingHorizontal");
                }              
            }
        }
    }
}
