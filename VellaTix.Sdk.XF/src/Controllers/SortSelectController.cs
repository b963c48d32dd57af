/*
 * Sort picker shown as a popup: selection goes through OptionSelectController, and closing is
 * overridden to close a popup rather than another kind of page.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Portable.Models.Filters;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The sort picker of a VOD catalogue (a popup).
    /// </summary>
    public class SortSelectController : OptionSelectController<SortSelectModel, SortOptionModel>
    {
        public SortSelectController(INavigationService navigationService) : base(navigationService)
        {
        }

        /// <summary>
        /// An async void wrapper, so the view can call it with an index without awaiting.
        /// </summary>
        public async void SelectFilterOption(int index)
        {
            await SelectOptionAsync(index);
        }

        protected override Task CloseAsync() => navigationService.NavigationPopups.ClosePopupAsync();
    }
}
