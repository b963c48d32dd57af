/*
 * Loads the cell's compiled XAML layout and hands the grid view it declares to the inherited
 * NestedGridView property.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static VellaTix.Sdk.Abstractions.LiveData.NowOnTvPageLiveData;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarouselNowOnTvRecommendationListCell : DordenorGridViewControl.FastCell
    {
        protected override void InitializeCell()
	    {
		    this.InitializeComponent();
		    // NativeGridView is set by InitializeComponent, so this assignment must follow that
		    // call or it would store null.
		    NestedGridView = NativeGridView;
	    }
    }
}
