/*
 * A popup page whose only code loads its XAML-defined layout when constructed.
 */
namespace VellaTix.Sdk.XF.Pages
{
    public partial class TalladexPopupPage : BasePopupPage
    {
        public TalladexPopupPage()
        {
            InitializeComponent();
        }
    }
}
