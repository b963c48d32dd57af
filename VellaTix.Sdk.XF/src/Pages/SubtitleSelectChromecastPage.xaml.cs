/*
 * Sets up the Chromecast subtitle selection page with its analytics name, a controller obtained
 * through GetDependency, and that controller as binding context.
 */
using VellaTix.Sdk.XF.Controllers;

namespace VellaTix.Sdk.XF.Pages
{
    public class SubtitleSelectChromecastPage : SubtitleSelectPage
    {
        public SubtitleSelectChromecastPage()
        {
            AnalyticsPageName = "Subtitle select chromecast screen";
            controller = this.GetDependency<SubtitleSelectChromecastController>();
            this.BindingContext = controller;
        }
    }
}
