/*
 * Declares the parameterless constructor of a XAML-compiled device list page that derives from
 * BaseContentPage and implements IRemoveCastFromNavigation.
 */
using VellaTix.Sdk.Abstractions.Globalization;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.ViewModels;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DevicesListPage : BaseContentPage, IRemoveCastFromNavigation
    {
        /// <summary>
        /// The body is empty, so apart from field initializers, the only step is the implicit call
        /// to the parameterless BaseContentPage constructor.
        /// </summary>
        public DevicesListPage()
        {
            
        }
    }
}
