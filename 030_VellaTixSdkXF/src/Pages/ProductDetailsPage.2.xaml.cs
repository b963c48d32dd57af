using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class ProductDetailsPage : BaseContentPage, IRemoveCastFromNavigation
    {
    }
}
