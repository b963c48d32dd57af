/*
 * Dialogs the app can show, each one awaitable.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Helpers;
using System;
using System.Threading.Tasks;
using InputAlertResult = Dordenor.Sdk.Abstractions.Data.InputAlertResult;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IAlertService
    {
        Task DisplayInfoAlertAsync(string title, string message, string ok);

        /// <summary>
        /// Returns a bool for the user's choice between the ok and cancel buttons.
        /// </summary>
        Task<bool> DisplayAlertAsync(string title, string message, string ok, string cancel);

        /// <summary>
        /// The one-button form of the same name; its third argument is the cancel text.
        /// </summary>
        Task DisplayAlertAsync(string title, string message, string cancel);

        /// <summary>
        /// The two choices run through callbacks instead of a return value; isCancelable defaults
        /// to true.
        /// </summary>
        Task DisplayAlertAsync(string title, string message, string negativeText, string positiveText, Action negativeAction, Action positiveAction, bool isCancelable = true);

        Task<InputAlertResult> DisplayInputAlertAsync(string title, string message, string ok, string cancel, KeyboardType keyboardType);

        /// <summary>
        /// Adds placeholder text for the input field.
        /// </summary>
        Task<InputAlertResult> DisplayInputAlertAsync(string title, string message, string ok, string cancel, KeyboardType keyboardType, string inputPlaceholder);

        /// <summary>
        /// A like, dislike or remind-later prompt with a callback for each choice, also returning a
        /// RatingAlertResult.
        /// </summary>
        Task<RatingAlertResult> DisplayRatingAlertAsync(string title, string likeText, string dislikeText, string remindLaterText, Action likeAction, Action dislikeAction, Action remindLaterAction);

        Task<InputAlertResult> DisplayTextEditorAsync(string title, string ok, string cancel);
    }
}
