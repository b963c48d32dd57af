/*
 * Code-behind pairing a XAML-defined resource dictionary with its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Resources
{
    public partial class TvGuideStyle : ResourceDictionary
    {
        public TvGuideStyle()
        {
            // Populates this dictionary's entries from the XAML markup.
            InitializeComponent();
        }
    }
}
