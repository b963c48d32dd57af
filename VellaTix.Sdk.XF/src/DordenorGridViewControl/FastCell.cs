using Xamarin.Forms;

namespace VellaTix.Sdk.XF.DordenorGridViewControl
{
    /// <summary>
    /// A grid view cell: builds its content once (InitializeCell) and is then reused for other
    /// items, each new binding context being reported through OnBindingContextUpdated.
    /// </summary>
    public abstract class FastCell : ContentView
    {
        private object lastBindingContext;

        protected FastCell()
        {
            InitializeCell();
        }

        protected abstract void InitializeCell();

        /// <summary>
        /// The grid view nested in this cell (a carousel row's inner grid), for the parent list.
        /// </summary>
        public DordenorGridView NestedGridView { get; protected set; }

        public virtual void OnBindingContextUpdated(bool isNewBindingContext)
        {
        }

        public virtual void OnCellAppearing()
        {
        }

        public virtual void OnCellDisappeared()
        {
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            var isNew = !ReferenceEquals(lastBindingContext, BindingContext);
            lastBindingContext = BindingContext;
            OnBindingContextUpdated(isNew);
        }
    }
}
