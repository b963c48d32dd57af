/*
 * An empty View subclass that adds no properties, layout or drawing.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    public class AirPlayControl : View
    {
        public AirPlayControl() {}
    }
}
