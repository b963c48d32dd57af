/*
 * Shows a portal page inside a web view. The constructor builds a model whose URL is made from a
 * portal setting and the page codename found in the page definition's config, binds that model,
 * then gives the web view the model's base URL and a locale cookie. Navigation to PDF links other
 * than the page's own URL is cancelled in the web view and handed to the system launcher instead.
 * Dispose unhooks the navigation handler once.
 */
using System;
using System.Linq;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.PageParameters;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.XF.Controls;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class CmsPage : BaseTemplatedPage
    {
        private bool disposed;
        private const string CmsPageCodenameKey = "PageCodename";
        public CmsPage()
            : this(new BaseViewParameters("Cms"))
        {
        }

        /// <summary>
        /// Holds the first URL computed by SetBindingContext; OnNavigating compares each navigation
        /// target against it.
        /// </summary>
        private string url = string.Empty;

        public CmsPage(BaseViewParameters viewParameters) : base(viewParameters)
        {
            if (!string.IsNullOrWhiteSpace(this.PageDefinition?.Name))
            {
                this.Title = this.PageDefinition.Name;
            }
            SetBindingContext();

            InitializeComponent();
            // The model set by SetBindingContext is read back here so that its base URL and
            // language reach the web view.
            var cmsPageModel = BindingContext as CmsPageModel;
            if (cmsPageModel != null)
            {
                CmsWebView.BaseUrl = cmsPageModel.BaseUrl;
                CmsWebView.AddCookie("USER_LOCALE", cmsPageModel.LanguageCode);
            }

            CmsWebView.Navigating += this.OnNavigating;
        }

        private async void OnNavigating(object sender, WebNavigatingEventArgs e)
        {
            Uri uri = new Uri(e.Url);
            Uri urlAsUri = new Uri(this.url);

            // A link whose URL contains ".pdf" and differs from the page's own URL is cancelled
            // here and opened by the launcher. A launcher failure is reported to Sentry rather
            // than thrown out of this async void handler.
            if (uri != urlAsUri && e.Url.Contains(".pdf"))
            {
                e.Cancel = true;
                try
                {
                    await Launcher.OpenAsync(uri);
                }
                catch (Exception error)
                {
                    await error.SendToSentryAsync();
                }
            }
        }

        public CmsViewParameters CmsPageParameters => this.PageDefinition.Data.Parameters as CmsViewParameters;

        /// <summary>
        /// For CmsViewParameters, the result is the first configured definition whose parameters
        /// are also CmsViewParameters with equal ViewKey and CmsViewCodename, or null if none
        /// matches. Other parameter types use the base lookup.
        /// </summary>
        protected override IViewDefinition GetPageDefinition(BaseViewParameters viewParameters)
        {
            if (viewParameters is CmsViewParameters cmsPageParameters)
            {
                return this.viewsConfigurationManager.Value.ViewsDefinitions.FirstOrDefault(pd =>
                {
                    if (pd.Data.Parameters is CmsViewParameters cmsPageConfigParameters)
                    {
                        return cmsPageConfigParameters.ViewKey == cmsPageParameters.ViewKey &&
                               cmsPageConfigParameters.CmsViewCodename == cmsPageParameters.CmsViewCodename;
                    }

                    return false;
                });
            }

            return base.GetPageDefinition(viewParameters);
        }

        private void SetBindingContext()
        {
            var model = new CmsPageModel();
            // With no page definition or no "PageCodename" config entry, an empty model is bound
            // with no URL, base URL or language.
            if (this.PageDefinition != null && this.PageDefinition.Data.Config.TryGetValue(CmsPageCodenameKey, out var codename))
            {
                var settingsManager = this.GetDependency<ISettingsManager>();
                var localization = this.GetDependency<ILocalizationService>();
                var portalUrlSetting = settingsManager.GetSetting("Video.Urls.PortalUrl") as string;
                // The path becomes page/<codename> and the query becomes webView, replacing any
                // path or query in the portal setting.
                var urlBuilder = new UriBuilder(portalUrlSetting) { Path = $"page/{codename}", Query = "webView" };
                model.LanguageCode = localization.GetApplicationLanguage().ToLower();
                model.BaseUrl = portalUrlSetting;
                model.Url = urlBuilder.ToString();
                // Only the first computed URL is kept.
                if (this.url == string.Empty)
                {
                    this.url = model.Url;
                }
            }

            this.BindingContext = model;
        }

        /// <summary>
        /// The flag makes repeated calls no-ops. The handler is removed only when disposing is
        /// true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            this.disposed = true;

            if (disposing)
            {
                CmsWebView.Navigating -= this.OnNavigating;
            }

            base.Dispose(disposing);
        }
    }
}
