/*
 * Builds a Chromecast variant of the audio selection page by resolving a Chromecast-specific
 * controller and making it the page's binding context.
 */
using VellaTix.Sdk.XF.Controllers;

namespace VellaTix.Sdk.XF.Pages
{
    public class AudioSelectChromecastPage : AudioSelectPage
    {
        public AudioSelectChromecastPage()
        {
            AnalyticsPageName = "Chromecast audio select screen";

            controller = GetDependency<AudioSelectChromecastController>();

            BindingContext = controller;
        }
    }
}
