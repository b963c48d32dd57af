using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    /// <summary>
    /// One row of the "more" page: a title with its icon and the command that opens its page or
    /// link.
    /// </summary>
    public class LinkItemTileModel : BaseTileModel
    {
        public string Title { get; set; }

        public string Icon { get; set; }

        public ICommand Command { get; set; }
    }
}
