/*
 * Grid cell that hosts a carousel from its XAML and passes each appearing, disappeared and
 * binding-context event on to that carousel after the base cell has handled it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    public partial class CarouselBannerExtravaganzaCell : DordenorGridViewControl.FastCell
    {
        protected override void InitializeCell()
        {
            // Builds the XAML tree; CarouselControl is set only once this has run.
            InitializeComponent();
        }

        public override void OnCellAppearing()
        {
            base.OnCellAppearing();
            CarouselControl.OnCellAppearing();
        }

        public override void OnCellDisappeared()
        {
            base.OnCellDisappeared();
            CarouselControl.OnCellDisappeared();
        }
        
        public override void OnBindingContextUpdated(bool isNewBindingContext)
        {
            base.OnBindingContextUpdated(isNewBindingContext);
            CarouselControl.OnBindingContextUpdated(isNewBindingContext);
        }
        
        /// <summary>
        /// Empty; the XAML is loaded in InitializeCell, not here.
        /// </summary>
        public CarouselBannerExtravaganzaCell()
        {}
    }
}
