/*
 * Binds two commands for the player's asset details popup: closing awaits PopAsync(false), and a
 * person tap forwards its command parameter to PersonTappedAction from the base view model.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace VellaTix.Sdk.XF.Controllers
{
    public class PlayerAssetDetailsController : PlayerAssetDetailsViewModel
    {
        public PlayerAssetDetailsController()
        {
            CloseAssetDetailsPopupCommand = new Command(async (object sender) => await CloseAssetDetailsPopupAsync());
            PersonTappedCommand = new Command((object arg) => PersonTappedAction(arg));
        }

        public ICommand CloseAssetDetailsPopupCommand { get; }

        public ICommand PersonTappedCommand { get; }

        async System.Threading.Tasks.Task CloseAssetDetailsPopupAsync()
        {
            // Unlike the other details controllers, nothing is disposed or paused before this pop.
            await PopAsync(false);
        }
    }
}
