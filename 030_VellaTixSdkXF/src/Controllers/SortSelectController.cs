using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Portable.Models.Filters;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The sort picker of a VOD catalogue (a popup): shows the sort options and reports the
    /// chosen one through the model's WhenOptionSelected, then closes.
    /// </summary>
    public class SortSelectController : BaseController<SortSelectModel>
    {
        private readonly INavigationService navigationService;
        private Subject<SortOptionModel> optionSelected;

        public SortSelectController(INavigationService navigationService)
        {
            this.navigationService = navigationService;
            SetCommands();
        }

        public ICommand IosTapCommand { get; private set; }

        public void SetParameter(SortSelectModel model)
        {
            if (model == null)
            {
                return;
            }

            optionSelected = new Subject<SortOptionModel>();
            model.WhenOptionSelected = optionSelected;
            Model = model;
        }

        public async void SelectFilterOption(int index)
        {
            await SelectOptionAsync(index);
        }

        protected override void SetCommands()
        {
            base.SetCommands();
            IosTapCommand = new Command<int>(SelectFilterOption);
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
            await navigationService.NavigationPopups.ClosePopupAsync();
        }
    }
}
