/*
 * Adds a search item to the toolbar item list the caller supplies.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services
{
    public interface IAssetToolbarItemsManager
    {
        void AddSearchToolbarItem(IList<ToolbarItem> toolbarItems);
    }
}
