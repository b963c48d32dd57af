/*
 * Code-behind for a XAML page whose markup is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FloatingPlayerPage
    {
        public FloatingPlayerPage()
        {
            // Builds the page's elements from its compiled XAML.
            InitializeComponent();
        }
    }
}
