/*
 * Keeps an observable list of the account's devices together with the flags the page binds to.
 * Each load fetches from the devices service, rebuilds the list, then recomputes the description
 * and both visibility flags. Removing one device or all the others asks for confirmation, calls
 * the service and reloads. The current device is found by comparing each key with the service's
 * DeviceId; it is neither removable nor included in remove-all.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Models;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// The user's registered devices: the list (this device marked as the one in use and not
    /// removable), the limits text, and removing one device or all the others.
    /// </summary>
    public class DevicesListController : BaseController, IAppearingAsync
    {
        private readonly IDevicesService devicesService;
        private readonly IAlertService alertService;
        private readonly IStringsService stringsService;
        private string devicesInfoDescription;
        private bool isListVisible;
        private bool isRemoveButtonVisible;

        public DevicesListController(IDevicesService devicesService, IAlertService alertService, IStringsService stringsService)
        {
            this.devicesService = devicesService;
            this.alertService = alertService;
            this.stringsService = stringsService;
            SetCommands();
        }

        /// <summary>
        /// Rebuilt in place rather than replaced, so bindings to this instance keep working.
        /// </summary>
        public ObservableCollection<DeviceItemModel> DevicesList { get; } = new ObservableCollection<DeviceItemModel>();

        public string DevicesInfoDescription
        {
            get => devicesInfoDescription;
            private set => SetProperty(ref devicesInfoDescription, value);
        }

        public bool IsListVisible
        {
            get => isListVisible;
            private set
            {
                // IsFooterHeaderVisible mirrors IsListVisible, so its change is raised only when
                // the backing value really changes.
                if (SetProperty(ref isListVisible, value))
                {
                    OnPropertyChanged(nameof(IsFooterHeaderVisible));
                }
            }
        }

        public bool IsFooterHeaderVisible => IsListVisible;

        public bool IsRemoveButtonVisible
        {
            get => isRemoveButtonVisible;
            private set => SetProperty(ref isRemoveButtonVisible, value);
        }

        public ICommand RemoveAllDevicesCommand { get; private set; }

        /// <summary>
        /// A row's remove label: removes that row's device.
        /// </summary>
        public ICommand RemoveAppCommand { get; private set; }

        /// <summary>
        /// Reloads on every appearance, so devices added or removed elsewhere show when the page
        /// returns.
        /// </summary>
        public async Task OnAppearingAsync()
        {
            await LoadDevicesAsync();
        }

        /// <summary>
        /// Removes one device (asked for confirmation) and reloads the list.
        /// </summary>
        public async Task RemoveDeviceAsync(string deviceKey)
        {
            // Blank keys and this device's own key are ignored, even if the method is called
            // directly for the row that has no remove option.
            if (string.IsNullOrWhiteSpace(deviceKey) || deviceKey == devicesService.DeviceId)
            {
                return;
            }

            if (!await alertService.DisplayAlertAsync(stringsService.Format("sdk.yourDevices"), stringsService.Format("sdk.removeDeviceQuestion"),
                    stringsService.Format("sdk.ok"), stringsService.Format("sdk.cancel")))
            {
                return;
            }

            // The loading state covers only the removal call; LoadDevicesAsync starts its own
            // loading state afterwards.
            StartDataLoad();
            await devicesService.RemoveDeviceAsync(deviceKey);
            FinishDataLoad();
            await LoadDevicesAsync();
        }

        protected override void SetCommands()
        {
            base.SetCommands();

            RemoveAppCommand = new Command<DeviceItemModel>(async device => await RemoveDeviceAsync(device?.Key));
            RemoveAllDevicesCommand = new Command(async () =>
            {
                // Only rows with RemoveOptionEnabled are taken, which leaves out this device; the
                // keys are copied to a list, so the loop does not enumerate DevicesList while it
                // awaits.
                var others = DevicesList.Where(d => d.RemoveOptionEnabled).Select(d => d.Key).ToList();
                // With no other devices the dialog is not shown at all; a cancelled dialog also
                // returns without any change.
                if (!others.Any() || !await alertService.DisplayAlertAsync(stringsService.Format("sdk.yourDevices"),
                        stringsService.Format("sdk.logoutAllDevices"), stringsService.Format("sdk.ok"), stringsService.Format("sdk.cancel")))
                {
                    return;
                }

                StartDataLoad();
                // The devices are removed one after another, and each call is awaited before the
                // next starts.
                foreach (var key in others)
                {
                    await devicesService.RemoveDeviceAsync(key);
                }

                FinishDataLoad();
                await LoadDevicesAsync();
            });
        }

        private async Task LoadDevicesAsync()
        {
            StartDataLoad();
            // A null result from the service becomes an empty sequence below, so the page shows no
            // rows.
            var devices = (await devicesService.GetDevicesAsync())?.ToList();
            FinishDataLoad();

            DevicesList.Clear();
            foreach (var device in devices ?? Enumerable.Empty<VellaTix.Sdk.Abstractions.DataModels.DeviceDataModel>())
            {
                // Example: with DeviceId D, the row keyed D is marked online and not removable,
                // and every other row is removable.
                var isThisDevice = device.Key == devicesService.DeviceId;
                DevicesList.Add(new DeviceItemModel
                {
                    Key = device.Key,
                    Name = device.Name,
                    IsOnline = isThisDevice,
                    RemoveOptionEnabled = !isThisDevice
                });
            }

            DevicesInfoDescription = devicesService.GetDevicesInfoDescription();
            // When only this device is listed, the list is shown but the remove-all button is
            // hidden, because no row has RemoveOptionEnabled.
            IsListVisible = DevicesList.Any();
            IsRemoveButtonVisible = DevicesList.Any(d => d.RemoveOptionEnabled);
        }
    }
}
