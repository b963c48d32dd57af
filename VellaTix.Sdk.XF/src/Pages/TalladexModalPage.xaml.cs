namespace VellaTix.Sdk.XF.Pages
{
    public partial class TalladexModalPage : BaseContentPage
    {
        public TalladexModalPage()
        {
            // XAML sets a per-platform background and TalladexModalTemplate; those resources must
            // resolve when this runs.
            InitializeComponent();
        }
    }
}
