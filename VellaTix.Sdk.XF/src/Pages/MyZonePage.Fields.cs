using VellaTix.Sdk.XF.DordenorGridViewControl;

namespace VellaTix.Sdk.XF.Pages
{
    /// <summary>
    /// The named elements of the code-built layout in MyZonePage.Layout.cs.
    /// </summary>
    public partial class MyZonePage
    {
        private Xamarin.Forms.ScrollView ScrollView;
        private DordenorGridView BannersGallery;
    }
}
