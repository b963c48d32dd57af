using System;
using System.Threading.Tasks;
using VellaTix.Sdk.XF.Infrastructure;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;
using ParentalControl = Dordenor.Sdk.Abstractions.Data.ParentalControl;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The restrictions' parental control rows: the switch (ParentalControl) and the age limit (AgeLimit) show
    /// the parental control manager's state and follow ParentalControlChanged. Where the configuration lets
    /// parental control be edited (IsParentalControlEditEnabled), switching off clears the age limit and
    /// switching on sets the last one held again, both through SetAgeLimitAttributeAsync; otherwise the rows
    /// are disabled and a toggle goes back to the state held.
    /// </summary>
    public partial class SettingsController
    {
        private IDisposable parentalControlSubscription;
        private int? lastAgeLimit;

        private SettingsCellModel[] ParentalControlCells()
        {
            var isEditEnabled = configurationContainer.Configuration.IsParentalControlEditEnabled;
            var switchCell = new SettingsCellModel(SettingsCellName.ParentalControl)
            {
                FirstLineText = stringsService.Format("sdk.parentalControl"),
                IsSwitchVisible = true,
                IsDisabled = !isEditEnabled,
                IsChevronIconVisible = false
            };
            var ageLimitCell = new SettingsCellModel(SettingsCellName.AgeLimit)
            {
                FirstLineText = stringsService.Format("sdk.ageLimit"),
                IsDisabled = !isEditEnabled,
                IsChevronIconVisible = false
            };

            void Show(ParentalControl parentalControl)
            {
                lastAgeLimit = parentalControl.AgeLimit ?? lastAgeLimit;
                switchCell.SwitchValue = parentalControl.IsParentalControlEnabled;
                ageLimitCell.SecondLineText = parentalControl.AgeLimit == null
                    ? stringsService.Format("sdk.ageLimitOff")
                    : stringsService.Format("sdk.ageLimitValue", new { AgeLimit = parentalControl.AgeLimit });
            }

            Show(parentalControlManager.ParentalControl);
            parentalControlSubscription?.Dispose();
            parentalControlSubscription = parentalControlManager.ParentalControlChanged
                .Subscribe(parentalControl => Device.BeginInvokeOnMainThread(() => Show(parentalControl)));
            switchCell.ToggledCommand = new Command<bool>(async isOn =>
            {
                if (!await SetParentalControlAsync(isOn))
                {
                    Device.BeginInvokeOnMainThread(() => Show(parentalControlManager.ParentalControl));
                }
            });
            return new[] { switchCell, ageLimitCell };
        }

        /// <summary>
        /// True when the switch shows the state held: already so, or set on the server.
        /// </summary>
        private async Task<bool> SetParentalControlAsync(bool isOn)
        {
            if (isOn == parentalControlManager.ParentalControl.IsParentalControlEnabled)
            {
                return true;
            }

            if (!configurationContainer.Configuration.IsParentalControlEditEnabled || (isOn && lastAgeLimit == null))
            {
                return false;
            }

            return await parentalControlManager.SetAgeLimitAttributeAsync(isOn ? lastAgeLimit : null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                parentalControlSubscription?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
