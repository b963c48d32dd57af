using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.XF.Internal;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchAndroidPage : BaseSearchPage, IRemoveCastFromNavigation
    {
    }
}
