using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// A search bar that searches while the user types.
    /// </summary>
    public class LiveSearchBar : SearchBar
    {
    }
}
