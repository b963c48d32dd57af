using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.XF.ViewModels;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.DordenorGridViewControl;

namespace VellaTix.Sdk.XF.Pages
{
    /// <summary>
    /// The named elements and the constructor of the code-built layout in
    /// NetworkRecordingsPage.xaml.cs: the page is bound to NetworkRecordingsViewModel.
    /// </summary>
    public partial class NetworkRecordingsPage
    {
        private NetworkRecordingsPage RecordingsPage;
        private SegmentedControl SegmentedControl;
        private DordenorGridView RecordingsList;

        public NetworkRecordingsPage()
        {
            BindingContext = GetDependency<NetworkRecordingsViewModel>();
            InitializeComponent();
        }

        public NetworkRecordingsPage(RecordingStatus recordingStatus) : this()
        {
            ((NetworkRecordingsViewModel)BindingContext).SetParameter(recordingStatus);
        }
    }
}
