/*
 * Code-behind for a player page that hooks its options icon's tap to an OptionsCommand found on
 * the page's binding context.
 */
using VellaTix.Sdk.XF.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlFilePath("Pages/WindowedPlayerPage.xaml")]
    public partial class WindowedPlayerPage : BaseContentPage
    {
        public WindowedPlayerPage()
        {
            InitializeComponent();

            OptionsIcon.TapCommandParameter = OptionsIcon;
            // nameof only supplies the path "OptionsCommand", so the binding resolves against
            // whatever BindingContext the icon inherits, and the icon passes itself as the command
            // parameter.
            OptionsIcon.SetBinding(IconWithLabelControl.TapCommandProperty, nameof(Controllers.TalladexPlayerController.OptionsCommand));
        }
    }
}
