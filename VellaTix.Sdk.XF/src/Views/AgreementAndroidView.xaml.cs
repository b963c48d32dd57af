/*
 * Grid view loaded from compiled XAML that exposes its inner check box to callers.
 */
using VellaTix.Sdk.XF.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AgreementAndroidView : Grid
    {
        public Controls.CheckBox CheckBox => CheckBoxControl;

        public AgreementAndroidView()
        {
            // Builds the XAML layout, so CheckBoxControl is only set after this call.
            InitializeComponent();
        }
    }
}
