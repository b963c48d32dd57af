/*
 * Drives entry of a login code for a TV-style device. Code length and interval come from
 * configuration, SetIsLoginButtonEnabled gates the check command, and CheckLoginCode sends the
 * typed code together with the current token. A check starts a data load, shows the another-code
 * button and arms a one-shot timer at half the interval. The response either records success and
 * the device name or resets the input and shows an alert. When the timer fires, the input is reset
 * on the main thread and, after a success, a toast names the device. The services are Lazy and are
 * resolved on first use.
 */
namespace VellaTix.Sdk.XF.Controllers
{
    using Abstractions.Contracts.Messages;
    using Abstractions.Data;
    using VellaTix.Sdk.Abstractions.Services;
    using VellaTix.Sdk.Portable.Data;
    using VellaTix.Sdk.XF.Models;
    using System;
    using System.Threading.Tasks;
    using System.Timers;
    using System.Windows.Input;
    using Xamarin.Forms;
    using Timer = System.Timers.Timer;

    public class AtvLoginCodeController : BaseController<AtvLoginCodeModel>
    {
        private readonly Lazy<IVellaTixLoginCodeApiService> atvLoginByCodeService;
        private readonly Lazy<ITokenManager> tokenManager;
        private readonly Lazy<IResponseHandler> responseHandler;
        private readonly Lazy<IToastService> toastService;
        private readonly Lazy<IAlertService> alertService;
        private readonly Lazy<IStringsService> stringService;

        private Timer indicatorTimer;

        public AtvLoginCodeController(
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            Lazy<IVellaTixLoginCodeApiService> atvLoginByCodeService,
            Lazy<ITokenManager> tokenManager,
            Lazy<IResponseHandler> responseHandler,
            Lazy<IToastService> toastService,
            Lazy<IAlertService> alertService,
            Lazy<IStringsService> stringService)
        {
            this.atvLoginByCodeService = atvLoginByCodeService;
            this.tokenManager = tokenManager;
            this.responseHandler = responseHandler;
            this.toastService = toastService;
            this.alertService = alertService;
            this.stringService = stringService;

            // Both values are read once here, at construction.
            Model.LoginCodeLength = configurationContainer.Configuration.LoginCodeLength;
            Model.Interval = configurationContainer.Configuration.IntervalInSecondsForSendRequestGetTokenForLoginCode;

            // CanExecute mirrors LoginButtonEnabled. CheckLoginCode checks it again itself, so a
            // direct call while the button is disabled does nothing.
            CheckLoginCodeCommand = new Command(
                async () => await CheckLoginCode(),
                () => LoginButtonEnabled);

            EntryNewCodeCodeCommand = new Command(ClearCodeInput);
        }

        private bool loginButtonEnabled;
        public bool LoginButtonEnabled
        {
            get => loginButtonEnabled;
            set
            {
                if (loginButtonEnabled == value) return;
                loginButtonEnabled = value;
                OnPropertyChanged();
            }
        }

        private bool isSuccess;
        public bool IsSuccess
        {
            get => isSuccess;
            set
            {
                if (isSuccess == value) return;
                isSuccess = value;
                OnPropertyChanged();
            }
        }

        private ICommand checkLoginCodeCommand;

        public ICommand CheckLoginCodeCommand
        {
            get => checkLoginCodeCommand;
            set
            {
                if (Equals(checkLoginCodeCommand, value))
                {
                    return;
                }

                checkLoginCodeCommand = value;
                OnPropertyChanged(nameof(CheckLoginCodeCommand));
            }
        }

        private ICommand entryNewCodeCodeCommand;

        public ICommand EntryNewCodeCodeCommand
        {
            get => entryNewCodeCodeCommand;
            set
            {
                if (Equals(entryNewCodeCodeCommand, value))
                {
                    return;
                }

                entryNewCodeCodeCommand = value;
                OnPropertyChanged(nameof(EntryNewCodeCodeCommand));
            }
        }

        private bool isAnotherCodeButtonVisible;

        public bool IsAnotherCodeButtonVisible
        {
            get => isAnotherCodeButtonVisible;
            set
            {
                if (isAnotherCodeButtonVisible == value)
                {
                    return;
                }

                isAnotherCodeButtonVisible = value;
                OnPropertyChanged(nameof(IsAnotherCodeButtonVisible));
            }
        }

        /// <summary>
        /// Returns the screen to idle: it empties the code, hides the another-code button and ends
        /// the data load. It also stops the pending timer and detaches its handler before disposing
        /// it, so that timer no longer calls back into this controller.
        /// </summary>
        private void ClearCodeInput()
        {
            Model.LoginCode = string.Empty;
            IsAnotherCodeButtonVisible = false;

            FinishDataLoad();
            if (indicatorTimer != null)
            {
                indicatorTimer.Stop();
                indicatorTimer.Elapsed -= TimerHideIndicatorElapsed;
                indicatorTimer.Dispose();
            }
        }

        /// <summary>
        /// With LoginCodeLength 6, a six-character code and no active load enables the button; five
        /// characters, or any active load, disables it. Model.LoginCode must not be null, because
        /// its Length is read.
        /// </summary>
        public void SetIsLoginButtonEnabled() => LoginButtonEnabled = !IsDataLoadingActive && Model.LoginCodeLength == Model.LoginCode.Length;

        private async Task CheckLoginCode()
        {
            // The guard covers direct calls as well as calls made through the command.
            if (!CheckLoginCodeCommand.CanExecute(default))
            {
                return;
            }

            StartDataLoad(true);

            // Half of Model.Interval seconds, in milliseconds. For example, an interval of 10
            // gives 5000 ms. Because AutoReset is false, the timer fires once.
            indicatorTimer = new Timer
                             {
                                 Interval = TimeSpan.FromSeconds(Model.Interval / 2).TotalMilliseconds,
                                 AutoReset = false,
                                 Enabled = true
                             };
            indicatorTimer.Elapsed += TimerHideIndicatorElapsed;
            IsAnotherCodeButtonVisible = true;

            // On success nothing here ends the data load. The timer's handler later does that
            // through ClearCodeInput.
            var response = await atvLoginByCodeService.Value.CheckLoginCode(
                               new CheckLoginCodeArgs()
                               {
                                   Token = tokenManager.Value.Token,
                                   LoginCode = Model.LoginCode
                               });

            // Success only records the result and leaves the toast to the timer. Failure ends
            // loading at once, resets the input and shows the failure alert.
            await responseHandler.Value.HandleAsync(response,
                async () =>
                {
                    // Success
                    IsSuccess = true;
                    Model.DeviceName = response.ApiResponse.DeviceName;
                },
                async () =>
                {
                    // Error
                    FinishDataLoad();
                    // This also disposes the indicator timer, so its elapsed handler, and with it
                    // the success toast, does not follow a failed check.
                    ClearCodeInput();

                    IsSuccess = false;

                    await alertService.Value.DisplayAlertAsync(
                        string.Empty,
                        stringService.Value.Format("sdk.loginOnTVFailed"),
                        stringService.Value.Format("sdk.ok"));
                },
                null);
        }

        /// <summary>
        /// Elapsed is raised on a timer thread, so the UI work is marshalled to the main thread.
        /// IsSuccess is read at the moment the timer fires. If the response has not yet set it, no
        /// toast appears.
        /// </summary>
        private void TimerHideIndicatorElapsed(object sender, ElapsedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                ClearCodeInput();
                if (IsSuccess)
                {
                    toastService.Value.ShowToast(
                        stringService.Value.Format("sdk.loginOnTVSuccess", Model.DeviceName),
                        ToastLength.Long);
                }
            });
        }
    }
}
