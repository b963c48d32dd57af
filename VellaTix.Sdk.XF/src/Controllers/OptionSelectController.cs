using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Portable.Models.Filters;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// An option picker of a VOD catalogue (filter or sort): shows the model's options and reports
    /// the tapped one through the model's WhenOptionSelected, then closes. Closed without a pick (its
    /// close and OK buttons, back), it ends WhenOptionSelected, so its opener can open a picker again.
    /// </summary>
    public abstract class OptionSelectController<TModel, TOption> : BaseController<TModel>, IDisappearing
        where TModel : FilterSelectModel<TOption>, new()
        where TOption : FilterOptionModel
    {
        protected readonly INavigationService navigationService;
        private Subject<TOption> optionSelected;

        protected OptionSelectController(INavigationService navigationService)
        {
            this.navigationService = navigationService;
            SetCommands();
        }

        public ICommand IosTapCommand { get; private set; }

        public ICommand NegativeButtonCommand { get; private set; }

        public ICommand PositiveButtonCommand { get; private set; }

        public void SetParameter(TModel model)
        {
            if (model == null)
            {
                return;
            }

            optionSelected = new Subject<TOption>();
            model.WhenOptionSelected = optionSelected;
            Model = model;
        }

        protected override void SetCommands()
        {
            base.SetCommands();
            IosTapCommand = new Command<int>(async index => await SelectOptionAsync(index));
            NegativeButtonCommand = new Command(async () => await CloseAsync());
            PositiveButtonCommand = NegativeButtonCommand;
        }

        protected async Task SelectOptionAsync(int index)
        {
            var options = Model?.OptionsList;
            if (options == null || index < 0 || index >= options.Count)
            {
                return;
            }

            optionSelected?.OnNext(options[index].Source);
            optionSelected?.OnCompleted();
            await CloseAsync();
        }

        public void OnDisappearing() => optionSelected?.OnCompleted();

        /// <summary>Closes the picker the way it was opened.</summary>
        protected abstract Task CloseAsync();
    }
}
