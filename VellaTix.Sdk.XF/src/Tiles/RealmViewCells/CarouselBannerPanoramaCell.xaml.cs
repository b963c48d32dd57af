/*
 * Wraps a carousel banner in a FastCell; appearing and disappearing both re-run
 * InitializeCarouselMovement, and binding-context updates reach CarouselControl after the base
 * cell has handled them.
 */
namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    using VellaTix.Sdk.XF.DordenorGridViewControl;

    public partial class CarouselBannerPanoramaCell : FastCell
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

            this.CarouselControl.InitializeCarouselMovement();
        }

        public override void OnBindingContextUpdated(bool isNewBindingContext)
        {
            base.OnBindingContextUpdated(isNewBindingContext);

            // The flag is forwarded only after the base call, so the cell's own binding-context
            // handling is done before the carousel sees it.
            this.CarouselControl.OnBindingContextUpdated(isNewBindingContext);
        }
    }
}
