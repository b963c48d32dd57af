using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Views
{
    /// <summary>
    /// A grid over the player whose empty areas let touches through to the views below.
    /// </summary>
    public class TransparentGrid : Grid
    {
    }
}
