using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// One segment of a SegmentedControl: its text and the command it runs when chosen.
    /// </summary>
    public class SegmentedControlOption : Button
    {
    }
}
