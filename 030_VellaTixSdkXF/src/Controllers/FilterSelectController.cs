using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Portable.Models.Filters;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The category/genre picker of a VOD catalogue (a modal): shows the filter model's options
    /// and reports the tapped one through the model's WhenOptionSelected, then closes.
    /// </summary>
    public class FilterSelectController : BaseController<FilterSelectModel>
    {
        private readonly INavigationService navigationService;
        private Subject<FilterOptionModel> optionSelected;

        public FilterSelectController(INavigationService navigationService)
        {
            this.navigationService = navigationService;
            SetCommands();
        }

        public ICommand IosTapCommand { get; private set; }

        public void SetParameter(FilterSelectModel model)
        {
            if (model == null)
            {
                return;
            }

            optionSelected = new Subject<FilterOptionModel>();
            model.WhenOptionSelected = optionSelected;
            Model = model;
        }

        public async void HandleItemTap(int index)
        {
            await SelectOptionAsync(index);
        }

        protected override void SetCommands()
        {
            base.SetCommands();
            IosTapCommand = new Command<int>(HandleItemTap);
        }

        private async Task SelectOptionAsync(int index)
        {
            var options = Model?.OptionsList;
            if (options == null || index < 0 || index >= options.Count)
            {
                return;
            }

            optionSelected?.OnNext(options[index].Source);
            optionSelected?.OnCompleted();
            await navigationService.NavigationModals.CloseModalAsync();
        }
    }
}
