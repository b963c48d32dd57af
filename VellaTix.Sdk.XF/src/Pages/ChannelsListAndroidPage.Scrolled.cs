using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class ChannelsListAndroidPage
    {
        /// <summary>
        /// The list's scroll (Android's list renderer reports it); neither the page nor its
        /// controller keeps a scroll state, so a scroll changes nothing here.
        /// </summary>
        private void Scrolled(object sender, ScrolledEventArgs e)
        {
        }
    }
}
