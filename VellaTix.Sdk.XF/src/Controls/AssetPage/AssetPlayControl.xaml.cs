/*
 * An IconFont-derived Xamarin.Forms control whose constructor loads its XAML markup.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls.AssetPage
{
    public partial class AssetPlayControl : IconFont
    {
        public AssetPlayControl()
        {
            // Builds the XAML-declared elements, so code using them must run after this call.
            InitializeComponent();
        }

        void IconFont_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }
}
