using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Templates
{
    /// <summary>
    /// The Android modal page: a bar with close (the controller's negative command), the page title and OK (its positive command) above its content.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TalladexModalAndroidTemplate : ControlTemplate
    {
        public TalladexModalAndroidTemplate()
        {
            InitializeComponent();
        }
    }
}
