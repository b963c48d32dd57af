/*
 * Option picker for catalogue filters, shown as a modal: a tap passes its index to the base
 * selection logic, and closing pops the modal.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Portable.Models.Filters;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The category/genre picker of a VOD catalogue (a modal).
    /// </summary>
    public class FilterSelectController : OptionSelectController<FilterSelectModel, FilterOptionModel>
    {
        public FilterSelectController(INavigationService navigationService) : base(navigationService)
        {
        }

        /// <summary>
        /// The method is async void, so the caller cannot await it and cannot observe its
        /// exceptions.
        /// </summary>
        public async void HandleItemTap(int index)
        {
            await SelectOptionAsync(index);
        }

        protected override Task CloseAsync() => navigationService.NavigationModals.CloseModalAsync();
    }
}
