/*
 * A frame-derived control whose content comes from its paired XAML markup, compiled at build time.
 */
using System.Reactive.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using VellaTix.Sdk.XF.MarkupExtensions;

namespace VellaTix.Sdk.XF.Controls.AssetPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class AssetToggleFavoriteControl : ExtendedFrame
    {
        public AssetToggleFavoriteControl()
        {
            // Creates the elements declared in the XAML; without this call the frame stays empty.
            InitializeComponent();
        }
    }
}
