/*
 * Routes a tapped agreement to the agreements screen: executing the command hands the tapped
 * AgreementModel to the navigation service's current controller, but only when that controller is
 * an AgreementsController, so taps on other screens do nothing.
 */
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Services;
using System.Windows.Input;

namespace VellaTix.Sdk.XF.Commands
{
    public class AgreementItemTapCommand : BaseCommand<AgreementModel>, ICommand
    {
        protected readonly INavigationService navigationService;

        public AgreementItemTapCommand(INavigationService navigationService)
        {
            this.navigationService = navigationService;
        }

        #region ICommand

        public override void Execute(AgreementModel parameter)
        {
            if (navigationService.CurrentController is AgreementsController agreementsController)
                agreementsController.AgreementItemTapAction(parameter);
        }

        #endregion
    }
}
