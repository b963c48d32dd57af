using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Templates
{
    /// <summary>
    /// The iOS modal page: a bar with cancel, the page title and OK (the page controller's negative and positive commands) above its content.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TalladexModalIosTemplate : ControlTemplate
    {
        public TalladexModalIosTemplate()
        {
            InitializeComponent();
        }
    }
}
