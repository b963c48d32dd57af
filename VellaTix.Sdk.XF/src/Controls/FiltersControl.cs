using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// The filter bar of a catalogue page: the category, genre and sort pickers of
    /// FiltersControlCell, bound to the page's model (its filters and their Show...Command).
    /// </summary>
    public class FiltersControl : ContentView
    {
        public FiltersControl()
        {
            Content = new Tiles.ViewCells.FiltersControlCell();
            Content.SetBinding(BindingContextProperty, "Model");
        }
    }
}
