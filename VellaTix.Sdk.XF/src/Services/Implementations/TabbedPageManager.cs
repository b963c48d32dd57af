/*
 * Keeps the tabs and toolbar of the app's tabbed home page in step with the configured view
 * definitions and the user's login state. SyncTabsAsync compares the current tab children with the
 * definitions by position, builds any missing pages off the UI thread, and then replaces, removes
 * and appends tabs on the main thread. UpdateToolbar rebuilds the primary and secondary toolbar
 * items on the main thread. A login message rebuilds the tabs and then the toolbar. The cached
 * home page reference carries a CurrentPageChanged handler that feeds the CurrentPageChanged
 * observable, and Dispose detaches that handler and the login subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Belberel.Social.Abstractions.Infrastructure;
using Belberel.Social.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.XF.Definitions;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Utils;
using VellaTix.Sdk.XF.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// Coordinates the tabbed home page: it builds and reorders tabs, builds toolbars, switches
    /// tabs by view model type and reports tab changes.
    /// </summary>
    public class TabbedPageManager : ITabbedPageManager, IDisposable
    {
        /// <summary>
        /// Receives the home page's current tab each time it changes. Subscribers see it through
        /// CurrentPageChanged.
        /// </summary>
        private readonly ISubject<Page> currentPageChanged = new Subject<Page>();
        private readonly IAppDataContainer<CalleLinAppData> appDataContainer;
        private readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        private readonly IContextMenuService contextMenuService;
        private readonly IExternalLinksService externalLinksService;
        /// <summary>
        /// Maps icon resource keys to the glyph strings that GetFontImageSource draws with the
        /// IconFont resource. Subclasses can replace the map through IconsDictionary.
        /// </summary>
        private readonly Dictionary<string, string> iconsDictionaryValue = new Dictionary<string, string>
        {
            {"person-icon", "\ue905"},
            {"search-icon", "\ue96a"},
            {"setting-icon", "\ue9e1"},
            {"dots-icon", "\ue904"},
        };
        protected readonly INavigationService navigationService;
        private readonly IScreenDimensionsManager screenDimensionsManager;
        private readonly IStringsService stringsService;
        private readonly IViewsConfigurationManager<IViewDefinition> viewsConfigurationManager;
        protected readonly IPagesManager pagesManager;
        private readonly IUserManager userManager;
        private readonly IAccountViewsService accountViewsService;
        /// <summary>
        /// Used as the vertical position of the iOS context menu.
        /// </summary>
        private const int YDeltaSizeForAlertDialog = 60;
        private const int XDeltaSizeForAlertDialog = 40;
        private readonly IDeviceConfig deviceConfig;
        /// <summary>
        /// Key looked up in the context menu definition's config. Its value goes through
        /// bool.TryParse, so only a parsable "true" (in any letter case) adds the static pages to
        /// the menu.
        /// </summary>
        private const string IncludeStaticPagesParamKey = "IncludeStaticPages";
        private bool disposed;
        /// <summary>
        /// Read once in the constructor, so later changes to the resource do not affect where the
        /// settings item navigates.
        /// </summary>
        protected readonly bool isMasterDetailSettingsPageEnabled;
        /// <summary>
        /// The home page that currently has OnCurrentPageChanged attached. It is kept up to date
        /// only through the TabbedPage property.
        /// </summary>
        private TabbedPage tp;

        
        public TabbedPageManager(
            IAppDataContainer<CalleLinAppData> appDataContainer,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            IContextMenuService contextMenuService,
            IExternalLinksService externalLinksService,
            INavigationService navigationService,
            IScreenDimensionsManager screenDimensionsManager,
            IStringsService stringsService,
            IViewsConfigurationManager<IViewDefinition> viewsConfigurationManager,
            IPagesManager pagesManager,
            IUserManager userManager,
            IAccountViewsService accountViewsService,
            IDeviceConfig deviceConfig)
        {
            this.appDataContainer = appDataContainer;
            this.configurationContainer = configurationContainer;
            this.contextMenuService = contextMenuService;
            this.externalLinksService = externalLinksService;
            this.navigationService = navigationService;
            this.screenDimensionsManager = screenDimensionsManager;
            this.stringsService = stringsService;
            this.viewsConfigurationManager = viewsConfigurationManager;
            this.pagesManager = pagesManager;
            this.userManager = userManager;
            this.accountViewsService = accountViewsService;
            this.deviceConfig = deviceConfig;

            // Resolved from application resources at construction, which requires
            // Application.Current to exist before this manager is created.
            isMasterDetailSettingsPageEnabled = Application.Current.Resources.GetResourceOrDefault<bool>("IsMasterDetailSettingsPageEnabled");

            // After a login, the tabs are synced first and the toolbar is rebuilt after that. The
            // subscription is removed in Dispose(bool).
            MessagingCenter.Subscribe<IAuthHandler>(this, "LogIn", async _ =>
            {
                await UpdatePagesOnTabbedHome();
            });
        }
        
        public virtual Dictionary<string, string> IconsDictionary => iconsDictionaryValue;
        
        /// <summary>
        /// Falls back to gray when the application resources have no ColorPrimaryContrast entry.
        /// </summary>
        public virtual Color UnselectedTabColor => (Color)Application.Current.Resources.GetValueOrDefault("ColorPrimaryContrast", (object)Color.Gray);
        public virtual string AboutAppText => stringsService.Format("sdk.aboutApp");

        /// <summary>
        /// Each read asks the navigation service for the home page. When the instance differs from
        /// the cached one, the change handler is moved from the old page to the new one. If no home
        /// page is found, the previously cached page is returned.
        /// </summary>
        private TabbedPage TabbedPage
        {
            get
            {
                var newTp = navigationService.GetPage<TabbedHomePage>();
                if (newTp?.GetHashCode() != tp?.GetHashCode())
                {
                    if (tp != null)
                    {
                        tp.CurrentPageChanged -= OnCurrentPageChanged;
                    }

                    if (newTp != null)
                    {
                        tp = newTp;
                        tp.CurrentPageChanged += OnCurrentPageChanged;
                    }
                }

                return tp;
            }
        }

        /// <summary>
        /// Each read creates a new item, so every toolbar rebuild adds fresh instances rather than
        /// reusing old ones.
        /// </summary>
        private ToolbarItem SearchToolbarItem => new ToolbarItem
        {
            Order = ToolbarItemOrder.Primary,
            IconImageSource = GetFontImageSource("search-icon"),
            AutomationId = "ToolbarItemSearchId",
            Command = new Command(async () =>
            {
                await navigationService.NavigationPages.NavigateToAsync("Search").ConfigureAwait(false);
            })
        };

        private ToolbarItem AccountToolbarItem => new ToolbarItem
        {
            Order = ToolbarItemOrder.Primary,
            IconImageSource = GetFontImageSource("person-icon"),
            Command = new Command(async () =>
            {
                await accountViewsService.OpenLoginViewAsync().ConfigureAwait(false);
            })
        };

        /// <summary>
        /// The settings target is chosen in this order: the master-detail page when the resource
        /// flag is set, then a platform-specific page for iOS or Android. On any other platform
        /// without the flag, the command does nothing.
        /// </summary>
        protected virtual ToolbarItem SettingsToolbarItem => new ToolbarItem
        {
            Order = ToolbarItemOrder.Primary,
            IconImageSource = GetFontImageSource("setting-icon"),
            Command = new Command(async () =>
            {
                if (isMasterDetailSettingsPageEnabled)
                {
                    await navigationService.NavigationPages.NavigateToAsync("SettingsMasterDetail").ConfigureAwait(false);
                }
                else if (Device.RuntimePlatform == "iOS")
                {
                    await navigationService.NavigationPages.NavigateToAsync<SettingsIosPortraitPage>().ConfigureAwait(false);
                }
                else if (Device.RuntimePlatform == "Android")
                {
                    await navigationService.NavigationPages.NavigateToAsync<SettingsAndroidPage>().ConfigureAwait(false);
                }
            })
        };
        
        /// <summary>
        /// Returns a 24-unit glyph icon only when the contrast color, the IconFont family and a
        /// glyph for the key all exist. Otherwise it returns an empty FontImageSource, so the
        /// toolbar item still gets created.
        /// </summary>
        protected virtual FontImageSource GetFontImageSource(string resourceKey)
        {
            if (Application.Current.Resources.TryGetValue("ColorPrimaryContrast", out var color) &&
                Application.Current.Resources.TryGetValue("IconFont", out var fontFamily) &&
                IconsDictionary.TryGetValue(resourceKey, out var glyph))
            {
                return new FontImageSource
                {
                    FontFamily = fontFamily.ToString(),
                    Size = 24,
                    Color = (Color) color,
                    Glyph = glyph
                };
            }

            return new FontImageSource();
        }

        public IObservable<Page> CurrentPageChanged => currentPageChanged;

        /// <summary>
        /// The definitions are captured before switching to the main thread. The sync therefore
        /// works on the set that was current when the call was made.
        /// </summary>
        public async Task UpdateTabsAsync()
        {
            if (viewsConfigurationManager?.CurrentTabViewsDefinitions == null)
            {
                return;
            }
            var currentSet = viewsConfigurationManager.CurrentTabViewsDefinitions;
            
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                await SyncTabsAsync(currentSet).ConfigureAwait(false);
            });
        }

        /// <summary>
        /// Posted to the main thread without waiting, so the toolbar may still be unchanged when
        /// this returns. The search item always goes first on the right. With login enabled, an
        /// account item (logged out) or a settings item (logged in) follows, on the left side when
        /// the device config asks for it and the page is an ExtendedTabbedPage. The context menu
        /// items come last.
        /// </summary>
        public virtual void UpdateToolbar()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (TabbedPage == null)
                {
                    return;
                }

                // Both toolbar collections are cleared first, so repeated calls do not pile up
                // duplicate items.
                TabbedPage.ToolbarItems.Clear();
                var extendedTabbedPage = TabbedPage as ExtendedTabbedPage;
                extendedTabbedPage?.LeftToolbarItems.Clear();

                TabbedPage.ToolbarItems.Add(SearchToolbarItem);

                if (configurationContainer.Configuration.IsLoginEnabled)
                {
                    var toolbarItems = TabbedPage.ToolbarItems;
                    if (deviceConfig.ShowSettingsInLeftMenuItems && extendedTabbedPage != null)
                    {
                        toolbarItems = extendedTabbedPage.LeftToolbarItems;
                    }

                    if (!userManager.IsLoggedIn)
                    {
                        toolbarItems.Add(AccountToolbarItem);
                    }
                    else
                    {
                        toolbarItems.Add(SettingsToolbarItem);
                    }
                }

                var secondaryToolbarItems = GetSecondaryToolbarItems();
                TabbedPage.ToolbarItems.AddRange(secondaryToolbarItems);
            });
        }

        /// <summary>
        /// Replaces the channel tab with a new instance if it exists.
        /// </summary>
        public void UpdateChannelPage()
        {
            // Only pages whose direct base type is BaseChannelPage match. A page two levels below
            // BaseChannelPage is not treated as the channel tab.
            var oldPage = TabbedPage.Children.FirstOrDefault(x =>
                x.GetType().BaseType == typeof(BaseChannelPage));
            if (oldPage == null)
            {
                return;
            }

            var index = TabbedPage.Children.IndexOf(oldPage);
            if (index < 0)
            {
                return;
            }

            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // Tabs are keyed by page type and template name, which is null for non-templated
                // pages. Duplicates are dropped by the same key first, so ToDictionary does not
                // meet a repeated key.
                var pagesCache = TabbedPage.Children.Distinct(t => (t.GetType(), (t as ITemplatedPage)?.PageName)).ToDictionary(t => (t.GetType(), (t as ITemplatedPage)?.PageName));

                var viewsDefinition = viewsConfigurationManager.CurrentTabViewsDefinitions;
                // The replacement is built from the definition at the index of the old page.
                var newPage = await getPageAsync(viewsDefinition.ElementAtOrDefault(index), pagesCache);
                // Remove and insert happen at the same index, so the other tabs keep their
                // positions.
                TabbedPage.Children.RemoveAt(index);
                TabbedPage.Children.Insert(index, newPage);
            });
        }
        
        /// <summary>
        /// Reuses a page from the cache when one with the same type and name already exists.
        /// Otherwise it asks the pages manager for an instance, passing the definition's parameters
        /// only for MainPage-derived types.
        /// </summary>
        private async Task<Page> getPageAsync(IViewDefinition viewDefinition, Dictionary<(Type, string PageName), Page> pagesCache)
        {
            Page page;
            
            if (!pagesCache.TryGetValue((viewDefinition.ViewType, viewDefinition.Name), out page))
            {
                var pageParameter = typeof(MainPage).IsAssignableFrom(viewDefinition.ViewType)
                    ? viewDefinition.Data.Parameters
                    : null;
                
                page = await pagesManager.GetInstanceAsync(viewDefinition.ViewType, pageParameter).ConfigureAwait(false);
            }

            return page;
        }

        /// <summary>
        /// Searches the main page's navigation stack for the first TabbedHomePage and returns false
        /// if there is none or if controllerType is null. Tabs match by the runtime type of their
        /// BindingContext. For ListOfListsViewModel with a parameter, the list codename must also
        /// equal parameter.ToString(): a parameter of "top" matches only the tab whose view model
        /// has codename "top".
        /// </summary>
        public bool ContainsControllerInTab(Type controllerType, object parameter = null)
        {
            TabbedPage tabbedPage = null;
            if (Application.Current.MainPage?.Navigation != null)
            {
                foreach (var page in Application.Current.MainPage?.Navigation?.NavigationStack!)
                {
                    if (page is TabbedHomePage tHomePage)
                    {
                        tabbedPage = tHomePage;
                        break;
                    }
                }
            }

            if (tabbedPage == null)
            {
                return false;
            }

            if (controllerType != null)
            {
                if (controllerType == typeof(ListOfListsViewModel) && parameter != null)
                {
                    return tabbedPage.Children.Where(c => controllerType.IsInstanceOfType(c.BindingContext)).Any(p =>
                    {
                        return p.BindingContext is ListOfListsViewModel viewModel &&
                               viewModel.ListOfListCodename == parameter.ToString();
                    });
                }

                return tabbedPage.Children.Any(c => controllerType.IsInstanceOfType(c.BindingContext));
            }

            return false;
        }

        /// <summary>
        /// Uses the same home page lookup and tab matching as ContainsControllerInTab. When
        /// controllerType is null, it picks the first tab. The body never awaits, so the task is
        /// complete when it returns. The tab switch itself is posted to the main thread, so true
        /// can be returned before CurrentPage changes.
        /// </summary>
        public async Task<bool> GoToTabAsync(Type controllerType, object parameter = null)
        {
            TabbedPage tabbedPage = null;
            foreach (var page in Application.Current.MainPage?.Navigation?.NavigationStack!)
            {
                if (page is TabbedHomePage tHomePage)
                {
                    tabbedPage = tHomePage;
                    break;
                }
            }

            if (tabbedPage == null)
            {
                return false;
            }

            // Entries above the root of the navigation stack are removed before the tab switch, so
            // the home page is shown. They are removed from the top down.
            for (var i = navigationService.NavigationPages.NavigationStackCount - 1; i >= 1; i--)
            {
                // With a stack count of 4, indices 3, 2 and 1 are removed in that order, leaving
                // only index 0.
                navigationService.NavigationPages.RemoveFromNavigationStack(i);
            }

            Page childPage = null;
            if (controllerType != null)
            {
                if (controllerType == typeof(ListOfListsViewModel) && parameter != null)
                {
                    var listOfListsPages = tabbedPage.Children
                        .Where(c => controllerType.IsInstanceOfType(c.BindingContext));
                    childPage = listOfListsPages.FirstOrDefault(p =>
                    {
                        return p.BindingContext is ListOfListsViewModel viewModel &&
                               viewModel.ListOfListCodename == parameter.ToString();
                    });
                }
                else
                {
                    childPage = tabbedPage.Children.FirstOrDefault(c =>
                        controllerType.IsInstanceOfType(c.BindingContext));
                }
            }
            else
            {
                childPage = tabbedPage.Children.FirstOrDefault();
            }

            if (childPage != null)
            {
                // Setting CurrentPage fires CurrentPageChanged, which feeds the observable through
                // OnCurrentPageChanged.
                MainThread.BeginInvokeOnMainThread(() => { tabbedPage.CurrentPage = childPage; });
            }

            return childPage != null;
        }

        /// <summary>
        /// Reads the page through TabbedPage, which also re-checks that the handler sits on the
        /// current home page instance.
        /// </summary>
        private void OnCurrentPageChanged(object sender, EventArgs e)
        {
            if (TabbedPage != null)
            {
                currentPageChanged.OnNext(TabbedPage.CurrentPage);
            }
        }

        /// <summary>
        /// Compares tabs and definitions position by position. With tabs [A, B, C] and definitions
        /// [A, X], index 1 is replaced and index 2 is removed. With tabs [A] and definitions [A, B,
        /// C], indices 1 and 2 are added. All new pages are awaited before the UI is touched, and
        /// the changes are then applied on the main thread in this order: replace, remove, add.
        /// </summary>
        private async Task SyncTabsAsync(IEnumerable<IViewDefinition> viewsDefinitionEnumerable)
        {
            // Avoids a second copy when the definitions already come as an array. A null input
            // stays null and is rejected by the next check.
            var viewsDefinition = (viewsDefinitionEnumerable as IViewDefinition[] ?? viewsDefinitionEnumerable?.ToArray());
            if (viewsDefinition == null || !viewsDefinition.Any() || TabbedPage?.Children == null)
            {
                return;
            }

            // Existing tabs act as a cache, so a definition whose type and name match a tab at
            // another position reuses that page instead of creating a new one.
            var currentTabs = TabbedPage.Children.Distinct(t => (t.GetType(), (t as ITemplatedPage)?.PageName)).ToDictionary(t => (t.GetType(), (t as ITemplatedPage)?.PageName));

            // Zip covers only the overlap of tabs and definitions. A position is replaced when the
            // page type differs, or when a templated page's name differs from the definition's
            // name.
            var itemsToReplace = TabbedPage.Children.Zip(viewsDefinition, (p, d) => (p, d))
                .Select((zip, i) => (zip.p.GetType() != zip.d.ViewType || zip.p is ITemplatedPage templatedPage && templatedPage.PageName != zip.d.Name) ? (int?)i : null)
                .Where(i => i.HasValue).Select(i => i.Value).ToList();
            List<int> itemsToRemove;
            List<int> itemsToAdd;
            // Only one of the two lists can have entries: surplus tabs beyond the definitions are
            // removed, and surplus definitions beyond the tabs are appended.
            if (TabbedPage.Children.Count > viewsDefinition.Count())
            {
                itemsToRemove = Enumerable.Range(viewsDefinition.Count(), TabbedPage.Children.Count - viewsDefinition.Count()).ToList();
                itemsToAdd = new List<int>();
            }
            else
            {
                itemsToAdd = Enumerable.Range(TabbedPage.Children.Count, viewsDefinition.Count() - TabbedPage.Children.Count).ToList();
                itemsToRemove = new List<int>();
            }

            var pagesToAdd = new Dictionary<int, Page>(itemsToAdd.Count);
            var pagesToReplace = new Dictionary<int, Page>(itemsToReplace.Count);
            // Preload pages in advance to features which depends on Xamarin UI thread performance
            foreach (var index in itemsToReplace)
            {
                var newPage = await GetTabPageAsync(viewsDefinition.ElementAtOrDefault(index), currentTabs);
                pagesToReplace.Add(index, newPage);
            }
            foreach (var index in itemsToAdd)
            {
                var newPage = await GetTabPageAsync(viewsDefinition.ElementAtOrDefault(index), currentTabs);
                pagesToAdd.Add(index, newPage);
            }

            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (itemsToReplace.Any())
                {
                    // Replacements are written into a copy that is then reloaded into Children in
                    // full, instead of being set in place by index.
                    var tabsList = TabbedPage.Children.ToList();
                    foreach (var index in itemsToReplace)
                    {
                        tabsList[index] = pagesToReplace[index];
                    }

                    TabbedPage.Children.Clear();
                    foreach (var page in tabsList)
                    {
                        TabbedPage.Children.Add(page);
                    }
                }

                // Removing from the highest index down keeps the lower indices valid while items
                // are being removed.
                itemsToRemove.Reverse();
                foreach (var index in itemsToRemove)
                {
                    if (index < TabbedPage.Children.Count)
                    {
                        // The page is taken before removal so it can be disposed afterwards. Pages
                        // that are not BaseContentPage are removed without disposal.
                        var page = TabbedPage.Children.ElementAt(index) as BaseContentPage;
                        TabbedPage.Children.RemoveAt(index);
                        page?.Dispose();
                    }
                }

                foreach (var index in itemsToAdd)
                {
                    // The add indices run upward from the old tab count, so appending in list
                    // order puts each page at its intended position.
                    TabbedPage.Children.Add(pagesToAdd[index]);
                }

                var firstPage = TabbedPage.Children.FirstOrDefault();
                // Raises Appearing on the first tab after the rebuild.
                firstPage?.SendAppearing();
            });

            // Same cache lookup as getPageAsync, but the creation parameters come from the
            // overridable GetPageParameter.
            async Task<Page> GetTabPageAsync(IViewDefinition viewDefinition, Dictionary<(Type, string PageName), Page> pagesCache)
            {
                if (!pagesCache.TryGetValue((viewDefinition.ViewType, viewDefinition.Name), out var page))
                {
                    page = await pagesManager.GetInstanceAsync(viewDefinition.ViewType, GetPageParameter(viewDefinition));
                }

                return page;
            }
        }
        

        /// <summary>
        /// Only definitions for ListOfListsPage, CollectionPage or their subclasses pass their
        /// parameters when pages are created. Every other type is created with null.
        /// </summary>
        protected virtual BaseViewParameters GetPageParameter(IViewDefinition viewDefinition)
        {
            if (typeof(ListOfListsPage).IsAssignableFrom(viewDefinition.ViewType) ||
                typeof(CollectionPage).IsAssignableFrom(viewDefinition.ViewType))
            {
                return viewDefinition.Data.Parameters;
            }

            return null;
        }

        /// <summary>
        /// Returns nothing when there is no context menu definition. Otherwise each current context
        /// menu definition becomes an item that navigates with its own parameters, and static pages
        /// are appended when the config flag parses as true. On iOS the items are gathered behind
        /// one button; on other platforms each becomes its own secondary toolbar item.
        /// </summary>
        private IEnumerable<ToolbarItem> GetSecondaryToolbarItems()
        {
            var contextMenuViewsDefinition = viewsConfigurationManager.ContextMenuDefinition;
            if (contextMenuViewsDefinition == null)
            {
                return Enumerable.Empty<ToolbarItem>();
            }

            var contextMenuItems = viewsConfigurationManager.CurrentContextMenuViewsDefinitions.Select(p => new ContextMenuItem
            {
                Name = p.Name,
                Action = async () => await SecondaryToolbarNavigateAsync(p.Data.Parameters).ConfigureAwait(false)
            }).ToList();
            
            if (contextMenuViewsDefinition.Data.Config.TryGetValue(IncludeStaticPagesParamKey, out var includeStaticPagesParamValue) 
                && bool.TryParse(includeStaticPagesParamValue, out var includeStaticPages) && includeStaticPages)
            {
                // Each static page item opens its URI in the device browser rather than navigating
                // inside the app.
                contextMenuItems.AddRange(appDataContainer.Data.StaticPages.Select(s => new ContextMenuItem {Name = s.Title, Action = () => externalLinksService.OpenDeviceBrowserScreenAsync(s.Uri, string.Empty)}));
            }

            return Device.RuntimePlatform == "iOS"
                ? GetIosToolbarItems(contextMenuItems)
                : GetAndroidToolbarItems(contextMenuItems);
        }

        /// <summary>
        /// Chooses between page, modal and popup navigation from the parameters' navigation type.
        /// Any other navigation type does nothing.
        /// </summary>
        private async Task SecondaryToolbarNavigateAsync(BaseViewParameters parameters)
        {
            switch (parameters.ViewNavigationType)
            {
                case ViewNavigationType.SetAsRootPage:
                    await navigationService.NavigationPages.NavigateToAsync(parameters.ViewKey, parameters.AsCustomParameters()).ConfigureAwait(false);
                    break;
                case ViewNavigationType.Modal:
                    await navigationService.NavigationModals.OpenModalAsync(parameters.ViewKey, parameters.AsCustomParameters()).ConfigureAwait(false);
                    break;
                case ViewNavigationType.Popup:
                    await navigationService.NavigationPopups.OpenPopupAsync(parameters.ViewKey, parameters.AsCustomParameters()).ConfigureAwait(false);
                    break;
            }
        }

        /// <summary>
        /// An empty list yields no button. The single dots button opens the context menu only when
        /// the context menu service also implements IContextMenuCoordinatesService.
        /// </summary>
        private IEnumerable<ToolbarItem> GetIosToolbarItems(IEnumerable<ContextMenuItem> contextMenuItems)
        {
            if (contextMenuItems == null || !contextMenuItems.Any())
            {
                return Enumerable.Empty<ToolbarItem>();
            }

            var shareSettingsToolbarItem = new ToolbarItem
            {
                IconImageSource = GetFontImageSource("dots-icon"),
                Order = ToolbarItemOrder.Primary,
                Command = new Command(() =>
                {
                    if (contextMenuService is IContextMenuCoordinatesService contextMenuCoordinatesService)
                    {
                        // The menu is placed 40 units from the leading edge. In right-to-left
                        // layout x is 40; otherwise, on a screen 375 units wide, x is 335.
                        var xCoordinate = DirectionUtil.FlowDirection == FlowDirection.RightToLeft ? 40 : screenDimensionsManager.ScreenWidthDIu - 40;
                        contextMenuCoordinatesService.ShowContextMenu(
                            (int)xCoordinate,
                            YDeltaSizeForAlertDialog,
                            contextMenuItems,
                            AboutAppText,
                            null,
                            ContextMenuDirection.Any);
                    }
                })
            };

            return new List<ToolbarItem> { shareSettingsToolbarItem };
        }

        private IEnumerable<ToolbarItem> GetAndroidToolbarItems(IEnumerable<ContextMenuItem> contextMenuItems)
        {
            // Each menu item becomes a separate toolbar item with Secondary order, labeled by
            // name. A null list gives an empty list.
            return contextMenuItems?.Select(item => new ToolbarItem
            {
                Text = item.Name,
                Order = ToolbarItemOrder.Secondary,
                Command = new Command(item.Action)
            }).ToList() ?? new List<ToolbarItem>();
        }

        /// <summary>
        /// Tabs are awaited before the toolbar is rebuilt, because UpdateToolbar reads the home
        /// page that the sync works on.
        /// </summary>
        private async Task UpdatePagesOnTabbedHome() 
        {
            await UpdateTabsAsync();
            UpdateToolbar();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes repeat calls do nothing. Managed cleanup detaches the tab change
        /// handler from the cached page and removes the login subscription.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            disposed = true;
            if (disposing)
            {
                if (tp != null)
                {
                    tp.CurrentPageChanged -= OnCurrentPageChanged;
                }

                MessagingCenter.Unsubscribe<IAuthHandler>(this, "LogIn");
            }
        }
    }
}
