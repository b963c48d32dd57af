/*
 * Gates actions behind a numeric PIN prompt. The core overload loops over an input alert, passes
 * each entry to the PIN service for checking, and runs the success, error or cancel callback. The
 * restricted-content overload first sends logged-out users to the login view, then builds the
 * prompt texts from the content's string keys. The third overload skips the prompt when content is
 * freely available or the PIN was already given. A single isDialogShowed flag keeps a second
 * prompt from opening while one is on screen.
 */
using Belberel.Social.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Helpers;
using VellaTix.Sdk.Abstractions.Models.RestrictedContent;
using VellaTix.Sdk.Abstractions.Services;
using System;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class PinDialogService : IPinDialogService
    {
        private readonly IAccountViewsService accountViewsService;
        private readonly IAlertService alertService;
        private readonly IPinService pinService;
        private readonly IStringsService stringsService;
        private readonly IUserManager userManager;

        /// <summary>
        /// True while the core overload is running its prompt loop. The flag belongs to this
        /// instance, so the guard only covers callers that share this service object.
        /// </summary>
        private bool isDialogShowed;

        public PinDialogService(IAccountViewsService accountViewsService,
                                IAlertService alertService,
                                IPinService pinService,
                                IStringsService stringsService,
                                IUserManager userManager)
        {
            this.accountViewsService = accountViewsService;
            this.alertService = alertService;
            this.pinService = pinService;
            this.stringsService = stringsService;
            this.userManager = userManager;
        }

        /// <summary>
        /// Returns true only when an entered PIN was accepted. With repeatOnError false, a wrong
        /// PIN runs actionOnError once and the method returns false. With it true, the prompt
        /// reopens after each wrong PIN until a right one or a cancel. Cancel always ends the loop
        /// and returns false, because a true result would already have broken out.
        /// </summary>
        public async Task<bool> DisplayDialogAsync(string title,
                                                   string message,
                                                   string okButtonText,
                                                   string cancelButtonText,
                                                   string placeholder,
                                                   Func<Task> actionOnSuccess,
                                                   Func<Task> actionOnError,
                                                   Func<Task> actionOnCancel,
                                                   bool repeatOnError)
        {
            // A second call while a prompt is open returns false at once and runs no callback.
            // Returning before the try keeps this call from clearing the flag owned by the running
            // prompt.
            if (isDialogShowed)
            {
                return false;
            }

            var ret = false;
            try
            {
            do
            {
                // Each round marks the prompt as open again. The finally block clears the flag on
                // every exit, including exceptions from the alert, the PIN check or a callback.
                isDialogShowed = true;
                var inputAlertResult = await alertService.DisplayInputAlertAsync(title,
                                                                                  message,
                                                                                 okButtonText,
                                                                                 cancelButtonText,
                                                                                 KeyboardType.Numeric,
                                                                                 placeholder);

                if (inputAlertResult.IsOk)
                {
                    // On failure PinService.ValidateUserPinAsync shows its own invalid-PIN alert
                    // before returning false, so actionOnError runs only after that alert call has
                    // completed.
                    ret = await pinService.ValidateUserPinAsync(inputAlertResult.InputValue);
                    if (ret)
                    {
                        if (actionOnSuccess is not null)
                        {
                            await actionOnSuccess.Invoke();
                        }

                        break;
                    }
                    else
                    {
                        if (actionOnError is not null)
                        {
                            await actionOnError.Invoke();
                        }
                    }
                }
                else
                {
                    if (actionOnCancel is not null)
                    {
                        await actionOnCancel.Invoke();
                    }

                    break;
                }
            } while (repeatOnError);
            }
            finally
            {
                isDialogShowed = false;
            }
            return ret;
        }

        public async Task<bool> DisplayDialogAsync(string title,
                                                   IRestrictedContent restrictedContentModel,
                                                   string placeholder,
                                                   Func<Task> actionOnSuccess,
                                                   Func<Task> actionOnError,
                                                   Func<Task> actionOnCancel,
                                                   bool repeatOnError)
        {
            // Logged-out users get the login view instead of a prompt, and the result is false. No
            // callback runs, not even actionOnCancel.
            if (!userManager.IsLoggedIn)
            {
                await accountViewsService.OpenLoginViewAsync();
                return false;
            }

            // The message and both button texts come from the content's keys through
            // stringsService.Format. The title and placeholder pass through as given.
            return await DisplayDialogAsync(title,
                                            stringsService.Format(restrictedContentModel.MessageKey),
                                            stringsService.Format(restrictedContentModel.OkButtonKey),
                                            stringsService.Format(restrictedContentModel.CancelButtonKey),
                                            placeholder,
                                            actionOnSuccess,
                                            actionOnError,
                                            actionOnCancel,
                                            repeatOnError);
        }

        /// <summary>
        /// Asks for the PIN until it is right or the user cancels, then runs actionOnSuccess. Content
        /// that needs no PIN (ContentAvailable), or whose PIN was already entered (isPinHandled), goes
        /// straight on. Without a restricted content result the dialog shows only the title. keepToken
        /// is accepted for the callers that pass it: the PIN check of this SDK issues no token to keep.
        /// </summary>
        public async Task<bool> DisplayDialogAsync(string title,
                                                   IRestrictedContent restrictedContent,
                                                   string placeholder,
                                                   Func<Task> actionOnSuccess,
                                                   bool keepToken = false,
                                                   bool isPinHandled = false)
        {
            // The freely available case is tested with a null-conditional, so a null
            // restrictedContent cannot take this shortcut and falls through to the title-only
            // prompt below.
            if (isPinHandled || restrictedContent?.RestrictedContentResult == RestrictedContentResultEnum.ContentAvailable)
            {
                if (actionOnSuccess is not null)
                {
                    await actionOnSuccess.Invoke();
                }

                return true;
            }

            if (restrictedContent is not null)
            {
                // No error or cancel callback is forwarded and repeatOnError is true, so wrong
                // PINs keep reopening the prompt until success or cancel.
                return await DisplayDialogAsync(title, restrictedContent, placeholder, actionOnSuccess, null, null, true);
            }

            if (!userManager.IsLoggedIn)
            {
                await accountViewsService.OpenLoginViewAsync();
                return false;
            }

            // An empty message with the generic ok and cancel texts forms the title-only prompt.
            // The login check above is needed because this path bypasses the restricted-content
            // overload that performs it.
            return await DisplayDialogAsync(title, string.Empty, stringsService.Format("sdk.ok"), stringsService.Format("sdk.cancel"),
                                            placeholder, actionOnSuccess, null, null, true);
        }
    }
}
