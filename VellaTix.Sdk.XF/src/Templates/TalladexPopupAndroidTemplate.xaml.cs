using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Templates
{
    /// <summary>
    /// The Android popup: a card with the page title above its content.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TalladexPopupAndroidTemplate : ControlTemplate
    {
        public TalladexPopupAndroidTemplate()
        {
            InitializeComponent();
        }
    }
}
