/*
 * Shows an Android popup menu anchored to the native view behind a Xamarin.Forms element, with one
 * entry per ContextMenuItem. The shorter overload forwards to the longer one. Each entry gets a
 * sequential id, and the click handler uses that id to find the item and run its callback. When
 * dismissAfter is positive, a background delay then closes the menu on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ABS = VellaTix.Sdk.Abstractions;
using Android.Views;
using Android.Widget;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.XF.Definitions;
using VellaTix.Sdk.XF.Droid.Controls;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Droid.Services.Implementations
{
    public class DroidContextMenuService : VellaTix.Sdk.XF.Services.IContextMenuService
    {
        public void ShowContextMenu(object viewRoot,
                                    IEnumerable<ContextMenuItem> menuItems,
                                    Xamarin.Forms.Thickness customMargin = new Thickness(),
                                    ContextMenuDirection direction = ContextMenuDirection.ParentToChild,
                                    int dismissAfter = 0)
        {
            ShowContextMenu(viewRoot, menuItems, null, null, customMargin, direction, dismissAfter);
        }

        public void ShowContextMenu(object viewRoot,
                                    IEnumerable<ContextMenuItem> menuItems,
                                    string title,
                                    string description,
                                    Xamarin.Forms.Thickness customMargin = new Thickness(),
                                    ContextMenuDirection direction = ContextMenuDirection.ParentToChild,
                                    int dismissAfter = 0)
        {
            // A null or empty item list returns before viewRoot is checked, so nothing is shown
            // and nothing throws.
            if (menuItems is null || !menuItems.Any())
            {
                return;
            }

            Dordenor.Modules.Mobile.Logging.Contract.Requires<ArgumentNullException>(viewRoot != null, "viewRoot can not be null");

            Element element = viewRoot as Element;

            // The native ViewGroup is tried first and the plain native view is the fallback anchor
            // for the popup.
            var nativeView = element.GetNativeViewGroup() ?? element.GetNativeView();

            var menu = new PopupMenu(Xamarin.Essentials.Platform.CurrentActivity, nativeView);

            // Items are matched back to clicks by the id given to each menu entry, so two items
            // may share the same Name.
            var menuItemsDict = new Dictionary<int, ContextMenuItem>();

            foreach (var item in menuItems)
            {
                // Ids follow insertion order, so three items get 0, 1 and 2.
                var itemId = menuItemsDict.Count;
                menu.Menu.Add(0, itemId, 0, item.Name);
                menuItemsDict[itemId] = item;
            }

            menu.MenuItemClick += (s1, arg1) =>
            {
                // The lookup uses the id of the clicked menu entry.
                if (menuItemsDict.TryGetValue(arg1.Item.ItemId, out var menuItem))
                {
                    // If an item has both callbacks, only the synchronous Action runs.
                    if (menuItem.Action != null)
                    {
                        menuItem.Action();
                    }
                    else if (menuItem.ActionAsync != null)
                    {
                        // The async callback starts on the thread pool, so the click handler
                        // returns without waiting for it.
                        Task.Run(() => menuItem.ActionAsync()).ExecuteTask();
                    }
                }
            };

            menu.Show();

            // dismissAfter is in milliseconds. A value of zero or less leaves the menu open until
            // the user closes it.
            if (dismissAfter <= 0)
            {
                return;
            }

            // For example, with dismissAfter 3000 the delay runs off the UI thread and the menu is
            // closed about three seconds after Show. Dismiss still runs if the user has already
            // closed the menu.
            Task.Run(async () =>
            {
                await Task.Delay(dismissAfter).ConfigureAwait(false);
                // Dismiss touches the popup, so it is marshalled back to the main thread.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    menu.Dismiss();
                });
            });
        }
    }
}
