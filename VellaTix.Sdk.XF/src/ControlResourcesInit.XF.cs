/*
 * Resource dictionary whose entries come from its paired XAML file, loaded when the constructor
 * calls InitializeComponent.
 */
namespace VellaTix.Sdk.XF
{
    [Xamarin.Forms.Xaml.XamlFilePath("Controls/ControlResourcesInit.XF.xaml")]
    public partial class ControlResourcesInit : Xamarin.Forms.ResourceDictionary
    {
        public ControlResourcesInit()
        {
            this.InitializeComponent();
        }
    }
}
