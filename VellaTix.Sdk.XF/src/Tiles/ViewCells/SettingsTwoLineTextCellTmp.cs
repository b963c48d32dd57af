/*
 * Subclasses SettingsTwoLineTextCell without adding members, so it behaves exactly like its base
 * cell.
 */
using Xamarin.CommunityToolkit.Markup;
using Xamarin.Forms;
using VellaTix.Sdk.XF;
using VellaTix.Sdk.XF.Tiles;
using VellaTix.Sdk.XF.Tiles.ViewCells;

namespace VellaTix.Sdk.XF.Tiles.ViewCells {
    public class SettingsTwoLineTextCellTmp : SettingsTwoLineTextCell {
        /// <summary>
        /// The base parameterless constructor still runs implicitly before this empty body.
        /// </summary>
        public SettingsTwoLineTextCellTmp() {
        }
    }
}
