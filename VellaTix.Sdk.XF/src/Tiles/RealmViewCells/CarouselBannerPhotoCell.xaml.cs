/*
 * Places a carousel banner in a FastCell and drives it from the cell's lifecycle: appearing,
 * disappearing and binding-context updates are each forwarded after the base override runs.
 */
namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    using VellaTix.Sdk.XF.DordenorGridViewControl;

    public partial class CarouselBannerPhotoCell : FastCell
    {
        protected override void InitializeCell()
        {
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

            // This repeats the appearing call, so CarouselControl gets InitializeCarouselMovement
            // again when the cell leaves view.
            this.CarouselControl.InitializeCarouselMovement();
        }

        public override void OnBindingContextUpdated(bool isNewBindingContext)
        {
            base.OnBindingContextUpdated(isNewBindingContext);

            this.CarouselControl.OnBindingContextUpdated(isNewBindingContext);
        }
    }
}
