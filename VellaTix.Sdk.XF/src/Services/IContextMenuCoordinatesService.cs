/*
 * Shows a context menu at integer X and Y coordinates, with items, title and description.
 * Direction defaults to Any (flag value 0) and dismissAfter defaults to 0.
 */
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.Definitions;
using System.Collections.Generic;

namespace VellaTix.Sdk.XF.Services
{
    public interface IContextMenuCoordinatesService
    {
        void ShowContextMenu(int X, int Y, IEnumerable<ContextMenuItem> menuItems, string title, string description, ContextMenuDirection direction = ContextMenuDirection.Any, int dismissAfter = 0);
    }
}
