using Autofac;
using VellaTix.Sdk.Abstractions.Interfaces;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Interfaces;
using VellaTix.Sdk.XF.Markup;
using VellaTix.Sdk.XF.Pages.Abstract;
using Dordenor.Modules.Mobile;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages {
    public partial class DevicesListPage : BaseContentPage,
        IRemoveCastFromNavigation {
    }
}
