using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// The filter bar of a catalogue page.
    /// </summary>
    public class FiltersControl : ContentView
    {
    }
}
