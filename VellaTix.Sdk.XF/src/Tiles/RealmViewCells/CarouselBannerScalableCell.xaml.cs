/*
 * Hosts a carousel banner in a FastCell and hands appearing, disappearing and binding-context
 * updates to the control's matching handler, each after the base cell runs.
 */
namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    using VellaTix.Sdk.XF.DordenorGridViewControl;

    public partial class CarouselBannerScalableCell : FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();
        }

        public override void OnCellAppearing()
        {
            base.OnCellAppearing();

            this.CarouselControl.OnCellAppearing();
        }

        public override void OnCellDisappeared()
        {
            base.OnCellDisappeared();

            // Unlike the other carousel banner cells, disappearance goes to the control's own
            // handler, not to InitializeCarouselMovement.
            this.CarouselControl.OnCellDisappeared();
        }

        public override void OnBindingContextUpdated(bool isNewBindingContext)
        {
            base.OnBindingContextUpdated(isNewBindingContext);

            this.CarouselControl.OnBindingContextUpdated(isNewBindingContext);
        }
    }
}
