using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Navigation
{
    /// <summary>
    /// One navigation step: the page that was shown and the page being navigated to.
    /// </summary>
    public class NavigationHistory
    {
        public NavigationHistory(Page from, Page to)
        {
            From = from;
            To = to;
        }

        public Page From { get; }

        public Page To { get; }
    }
}
