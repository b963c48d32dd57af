/*
 * Shows a context menu anchored to an element passed as object, with or without a title and
 * description. Both overloads default the margin to default(Thickness), the direction to Any and
 * dismissAfter to 0. Callers can therefore pass only the element and the items.
 */
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.Definitions;
using System.Collections.Generic;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services
{
    public interface IContextMenuService
    {
        void ShowContextMenu(object elementRoot, IEnumerable<ContextMenuItem> menuItems, string title, string description, Thickness customMagin = default, ContextMenuDirection direction = ContextMenuDirection.Any, int dismissAfter = 0);
        void ShowContextMenu(object elementRoot, IEnumerable<ContextMenuItem> menuItems, Thickness customMagin = default, ContextMenuDirection direction = ContextMenuDirection.Any, int dismissAfter = 0);
    }
}
