/*
 * Adds a search button to a page's toolbar list. The item is a font-icon toolbar item whose
 * AutomationId also marks it as already present, and whose command comes from the command factory
 * resolved in the injected lifetime scope.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using VellaTix.Sdk.Abstractions.Commands;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.XF.Controls;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// Puts the search button (the search icon running TapSearchCommand) into an asset page's
    /// toolbar, once.
    /// </summary>
    public class AssetToolbarItemsManager : IAssetToolbarItemsManager
    {
        private const string SearchCommandName = "TapSearchCommand";
        private const string SearchIconKey = "FontIconSearch";

        private readonly ILifetimeScope scope;

        public AssetToolbarItemsManager(ILifetimeScope scope)
        {
            this.scope = scope;
        }

        public void AddSearchToolbarItem(IList<ToolbarItem> toolbarItems)
        {
            // A null list is ignored. The AutomationId check means that repeated calls on the same
            // list add the item only once.
            if (toolbarItems == null || toolbarItems.Any(item => item.AutomationId == SearchCommandName))
            {
                return;
            }

            toolbarItems.Add(new FontIconToolbarItem
            {
                AutomationId = SearchCommandName,
                Glyph = Application.Current?.Resources.GetResourceOrDefault<string>(SearchIconKey),
                Command = scope.Resolve<ICommandFactory>().GetCommand(SearchCommandName, scope)
            });
        }
    }
}
