/*
 * Scrolls the page's program list back to its first item, the one at index 0.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VellaTix.Sdk.XF.DordenorGridViewControl;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class ChannelPage : BaseContentPage
    {
        private void ScrollProgramListToStart() {

            ProgramList.ScrollToItemWithIndex(0, false);

        }
    }
}
