/*
 * Builds an Android web page whose bindings come from a controller obtained through the base
 * page's dependency lookup and given the supplied page model.
 */
#region Using Directives

using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#endregion

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebAndroidPage : BaseContentPage
    {
        #region Constructors

        public WebAndroidPage(WebPageModel webPageModel)
        {
            InitializeComponent();

            var controller = GetDependency<WebPageController>();
            // The model is set before the controller becomes the binding context, so bindings see
            // the configured values when they first evaluate.
            controller.SetParameter(webPageModel);

            BindingContext = controller;
        }
        #endregion
    }
}
