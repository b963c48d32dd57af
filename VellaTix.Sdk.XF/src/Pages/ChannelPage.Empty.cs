using VellaTix.Sdk.XF.ViewModels;
using VellaTix.Sdk.XF.ViewModels.Pages;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class ChannelPage : BaseContentPage {
    }    
}
