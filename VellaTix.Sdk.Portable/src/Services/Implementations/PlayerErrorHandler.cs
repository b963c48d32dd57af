/*
 * Builds localized error texts from string keys and shows them in alerts. The default
 * OnErrorAlertClosed runs the DestroyPlayerScope player event after a plain error alert unless a
 * caller replaces or clears it. The custom-error path never runs OnErrorAlertClosed; it runs the
 * OK or cancel action that the user picked instead.
 */
using System;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Tells the viewer why playback stopped (an alert with the message) and then runs the
    /// caller's callbacks: ActionOnError at once, OnErrorAlertClosed when the alert is closed.
    /// </summary>
    public class PlayerErrorHandler : IPlayerErrorHandler
    {
        private readonly IAlertService alertService;
        private readonly IStringsService stringsService;
        private readonly IPlayerEventFactory playerEventFactory;

        public PlayerErrorHandler(IAlertService alertService, IStringsService stringsService, IPlayerEventFactory playerEventFactory)
        {
            this.alertService = alertService;
            this.stringsService = stringsService;
            this.playerEventFactory = playerEventFactory;
            OnErrorAlertClosed = () => playerEventFactory.ExecuteAsync("DestroyPlayerScope");
        }

        public Action ActionOnError { get; set; }

        public Func<Task> OnErrorAlertClosed { get; set; }

        public string FormatApiErrorString(int errorCode)
        {
            var key = "sdk.error" + errorCode;
            var text = stringsService.Format(key);
            // A missing translation is caught both as empty text and as the key echoed back, and
            // either case falls back to the general try-again text. Example: code 42 looks up
            // sdk.error42.
            return string.IsNullOrEmpty(text) || text == key ? stringsService.Format("sdk.generalErrorTryAgain") : text;
        }

        public string FormatErrorString(PlayerError playerError, string key) => FormatErrorString(playerError, key, null);

        public string FormatErrorString(PlayerError playerError, string key, object formatData)
        {
            var text = formatData == null ? stringsService.Format(key) : stringsService.Format(key, formatData);
            // The error's numeric value is appended in brackets, so an enum member with value 3
            // adds " (3)".
            return $"{text} ({(int)playerError})";
        }

        public async Task HandleCustomErrorAsync(string errorMessage, string okButtonKey, string cancelButtonKey, Func<Task> okActionAsync, Func<Task> cancelActionAsync, string titleKey = null)
        {
            ActionOnError?.Invoke();
            // The title is empty when no title key is given. A true result from the alert picks
            // the OK action and a false result picks the cancel action; a null action is skipped.
            var ok = await alertService.DisplayAlertAsync(titleKey == null ? string.Empty : stringsService.Format(titleKey), errorMessage,
                stringsService.Format(okButtonKey), stringsService.Format(cancelButtonKey));
            var action = ok ? okActionAsync : cancelActionAsync;
            if (action != null)
            {
                await action();
            }
        }

        /// <summary>
        /// Synchronous actions are wrapped as completed tasks, so both overloads share one path.
        /// </summary>
        public Task HandleCustomErrorAsync(string errorMessage, string okButtonKey, string cancelButtonKey, Action okAction, Action cancelAction, string titleKey = null)
            => HandleCustomErrorAsync(errorMessage, okButtonKey, cancelButtonKey,
                () => { okAction?.Invoke(); return Task.CompletedTask; },
                () => { cancelAction?.Invoke(); return Task.CompletedTask; }, titleKey);

        public Task HandleErrorAsync(PlayerError playerErrorType)
            => HandleErrorAsync(playerErrorType, FormatErrorString(playerErrorType, "sdk.generalErrorTryAgain"));

        public async Task HandleErrorAsync(PlayerError playerErrorType, object dataObject)
        {
            ActionOnError?.Invoke();
            // The object is shown through ToString, which is how the single-argument overload
            // passes its formatted text. A null object gives a null message.
            await alertService.DisplayAlertAsync(string.Empty, dataObject?.ToString(), stringsService.Format("sdk.ok"));
            if (OnErrorAlertClosed != null)
            {
                await OnErrorAlertClosed();
            }
        }
    }
}
