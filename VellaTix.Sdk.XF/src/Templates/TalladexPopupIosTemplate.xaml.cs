/*
 * A Xamarin.Forms control template whose content comes from its paired XAML, compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TalladexPopupIosTemplate : ControlTemplate
    {
        public TalladexPopupIosTemplate()
        {
            // Loads the XAML-defined content; without this call the template would have none.
            InitializeComponent();
        }
    }
}
