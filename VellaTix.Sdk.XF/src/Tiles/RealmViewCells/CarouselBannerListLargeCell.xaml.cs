/*
 * Hosts a carousel banner inside a FastCell and passes appearance, disappearance and
 * binding-context changes on to CarouselControl, each only after the base cell has handled it.
 */
namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    using VellaTix.Sdk.XF.DordenorGridViewControl;

    public partial class CarouselBannerListLargeCell : FastCell
    {
        protected override void InitializeCell()
        {
            // Builds the XAML layout that supplies CarouselControl, which every override below
            // depends on.
            InitializeComponent();
        }

        public override void OnCellAppearing()
        {
            base.OnCellAppearing();

            this.CarouselControl.InitializeCarouselMovement();
        }

        public override void OnCellDisappeared()
        {
            base.OnCellDisappeared();

            this.CarouselControl.InitializeCarouselMovement();
        }

        public override void OnBindingContextUpdated(bool isNewBindingContext)
        {
            base.OnBindingContextUpdated(isNewBindingContext);

            this.CarouselControl.OnBindingContextUpdated(isNewBindingContext);
        }
    }
}
