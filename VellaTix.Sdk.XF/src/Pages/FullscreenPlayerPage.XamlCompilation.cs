using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Fragments;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FullscreenPlayerPage : BaseContentPage
    {
	}
}
