using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.PageParameters;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Mapper;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.Tiles.Models;
using System;
using System.Linq;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// Builds the tile list for the more page from the configured views and, when the page config
    /// asks for it, the static pages.
    /// </summary>
    public class MorePageController : BaseController<MorePageModel>, IAppearing
    {
        /// <summary>
        /// The resource key of the default icon.
        /// </summary>
        private const string DefaultIcon = "FontIconOpenInNew";

        /// <summary>
        /// A key value for <see cref="ViewParametersBase.Config" /> where icon code could be stored.
        /// </summary>
        private const string IconCodeKey = "IconCode";

        /// <summary>
        /// A key value for <see cref="ViewParametersBase.Config" /> where url could be stored.
        /// </summary>
        private const string UrlParamKey = "Url";

        /// <summary>
        /// A key value for <see cref="ViewParametersBase.Config" /> where include static pages flag could be stored.
        /// </summary>
        private const string IncludeStaticPagesParamKey = "IncludeStaticPages";

        /// <summary>
        /// The value for the tile height for the navigation tile control.
        /// </summary>
        private const int TileHeightParam = 56;

        /// <summary>
        /// The application data container.
        /// </summary>
        private readonly IAppDataContainer<Portable.Data.CalleLinAppData> appDataContainer;

        /// <summary>
        /// The external links service.
        /// </summary>
        private readonly IExternalLinksService externalLinksService;

        /// <summary>
        /// Navigation service.
        /// </summary>
        private readonly INavigationService navigationService;

        /// <summary>
        /// The current app view definitions.
        /// </summary>
        private readonly IViewsConfigurationManager<IViewDefinition> viewsConfigurationManager;

        /// <summary>
        /// The user manager service.
        /// </summary>
        private readonly IUserManager userManager;

        /// <summary>
        /// Is settings page enabled in master/detail style.
        /// </summary>
        private readonly bool isMasterDetailSettingsPageEnabled;

        /// <summary>
        /// Current pages definition.
        /// </summary>
        private IViewDefinition morePageDefinition;

        /// <summary>
        /// Indicator for the previous user login state.
        /// </summary>
        private bool isPreviousUserLoggedIn;

        /// <summary>
        /// Initializes a new instance of the <see cref="MorePageController"/> class.
        /// </summary>
        /// <param name="appDataContainer">The application data container.</param>
        /// <param name="externalLinksService">The external link browser service.</param>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="viewsConfigurationManager">The views configuration manager.</param>
        /// <param name="userManager">The user manager service.</param>
        public MorePageController(IAppDataContainer<Portable.Data.CalleLinAppData> appDataContainer, IExternalLinksService externalLinksService, INavigationService navigationService, IViewsConfigurationManager<IViewDefinition> viewsConfigurationManager, IUserManager userManager)
        {
            this.appDataContainer = appDataContainer;
            this.externalLinksService = externalLinksService;
            this.navigationService = navigationService;
            this.viewsConfigurationManager = viewsConfigurationManager;
            this.userManager = userManager;

            this.isMasterDetailSettingsPageEnabled = Application.Current.Resources.GetResourceOrDefault<bool>("IsMasterDetailSettingsPageEnabled");
        }

        /// <summary>
        /// Occurs when view is appearing.
        /// </summary>
        public virtual void OnAppearing()
        {
            // The list is rebuilt on first appearance and again only when the login state has
            // changed since the last build, so returning to the page otherwise keeps the existing
            // items.
            if (this.IsLoaded)
            {
                if (this.isPreviousUserLoggedIn == this.userManager.IsLoggedIn)
                {
                    return;
                }
            }

            // Recorded before filling so the next appearance compares against the state this list
            // was built for.
            this.isPreviousUserLoggedIn = this.userManager.IsLoggedIn;

            this.FillData();
        }

        /// <summary>
        /// Sets the view definition.
        /// </summary>
        /// <param name="viewDefinition">The parameter.</param>
        public void SetParameter(IViewDefinition viewDefinition)
        {
            this.morePageDefinition = viewDefinition;
        }

        /// <summary>
        /// Fills the page data.
        /// </summary>
        private void FillData()
        {
            // FillData is called only from OnAppearing, so SetParameter must have run before the
            // page first appears; morePageDefinition and its Data.Config are read below without a
            // null check.
            StartDataLoad(false);

            var items = this.viewsConfigurationManager.CurrentMorePageViewsDefinitions
                .Select(p => new LinkItemTileModel
                {
                    Title = p.Name,
                    Icon = this.GetIcon(p),
                    Command = new Command(async () =>
                    {
                        // Redirect entries always leave the app: a URL that does not parse as
                        // absolute does nothing, and the navigation type is never consulted for
                        // them.
                        if (p.Data.Parameters is RedirectViewParameters redirect)
                        {
                            if (Uri.TryCreate(redirect.Url, UriKind.Absolute, out var url))
                            {
                                await this.externalLinksService.OpenDeviceBrowserScreenAsync(url, string.Empty);
                            }

                            return;
                        }

                        // Any navigation type without a case here leaves the tile doing nothing
                        // when tapped.
                        switch (p.Data.Parameters.ViewNavigationType)
                        {
                            case ViewNavigationType.WithinNavigation:
                                // The template codename is matched ignoring case, but the target
                                // key passed on is the fixed spelling "Favorites", not the view
                                // key.
                                if (p.TemplateCodename.Equals("Favourites", StringComparison.OrdinalIgnoreCase))
                                {
                                    await this.navigationService.NavigationPages.NavigateToAsync("Favorites");
                                    break;
                                }

                                var viewKey = p.Data.Parameters.ViewKey;

                                // The settings view is swapped for its master/detail variant only
                                // when the application resource enables it; that flag is read
                                // once, in the constructor.
                                if (viewKey.Equals("Settings", StringComparison.OrdinalIgnoreCase)
                                    && this.isMasterDetailSettingsPageEnabled)
                                {
                                    viewKey = "SettingsMasterDetail";
                                }

                                await this.navigationService.NavigationPages.NavigateToAsync(viewKey, p.Data.Parameters.AsCustomParameters());
                                break;
                            case ViewNavigationType.Modal:
                                await this.navigationService.NavigationModals.OpenModalAsync(p.Data.Parameters.ViewKey, p.Data.Parameters.AsCustomParameters());
                                break;
                            case ViewNavigationType.Popup:
                                await this.navigationService.NavigationPopups.OpenPopupAsync(p.Data.Parameters.ViewKey, p.Data.Parameters.AsCustomParameters());
                                break;
                        }
                    })
                }).ToList();

            // Static pages are appended only when the config value parses as a boolean true
            // ("true" or "True"); a missing key or unparsable text leaves them out.
            if (this.morePageDefinition.Data.Config.TryGetValue(IncludeStaticPagesParamKey, out var includeStaticPagesStr)
                && bool.TryParse(includeStaticPagesStr, out var includeStaticPages)
                && includeStaticPages)
            {
                // Static pages always get the default icon and always open in the device browser,
                // after all configured views.
                var staticPagesItems = this.appDataContainer.Data.StaticPages.Select(s => new LinkItemTileModel
                {
                    Title = s.Title,
                    Icon = Application.Current.Resources.GetResourceOrDefault<string>(DefaultIcon),
                    Command = new Command(() =>
                    {
                        // The returned task is discarded, so a failure to open the browser is not
                        // observed here.
                        _ = this.externalLinksService.OpenDeviceBrowserScreenAsync(s.Uri, string.Empty);
                    })
                });

                items.AddRange(staticPagesItems);
            }

            // A new collection replaces the old one instead of editing it in place, so bound views
            // see a single change.
            this.Model.Items = new Abstractions.Data.ThreadSafeObservableCollection<LinkItemTileModel>(items);

            this.FinishDataLoad();
        }

        /// <summary>
        /// Gets the icon for the view from view definition.
        /// </summary>
        /// <param name="viewDefinition">The view definition.</param>
        /// <returns>Getting glyph.</returns>
        private string GetIcon(IViewDefinition viewDefinition)
        {
            string glyph = null;
            // A missing config, a missing key or an empty code all fall back to the default icon
            // resource.
            if (viewDefinition.Data?.Config is null
                || !viewDefinition.Data.Config.TryGetValue(IconCodeKey, out var iconCode)
                || string.IsNullOrEmpty(iconCode))
            {
                glyph = Application.Current.Resources.GetResourceOrDefault<string>(DefaultIcon);
            }
            else
            {
                try
                {
                    // The code is read as hexadecimal and cast to a single char, so "E89E" gives
                    // U+E89E; values above 0xFFFF are truncated by the cast rather than rejected.
                    glyph = ((char)Convert.ToInt32(iconCode, 16)).ToString();
                }
                catch (Exception)
                {
                    // On a parse failure glyph stays null, so the tile gets no icon rather than
                    // the default one.
                    Logger.WriteLine($"Cannot convert string '{iconCode}' into glyph codename");
                }
            }

            return glyph;
        }
    }
}
