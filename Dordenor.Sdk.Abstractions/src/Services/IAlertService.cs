using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Helpers;
using System;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Abstractions.Services
{
    /// <summary>
    /// Shows modal alerts; every call is async and completes once the user has answered.
    /// </summary>
    public interface IAlertService
    {
        /// <summary>
        /// Prompt the user with a two-button alert and a cancel button. Returns true if accept button is pressed,
        /// false if the cancel button is pressed.
        /// </summary>
        Task<bool> DisplayAlertAsync(string title, string message, string ok, string cancel);

        /// <summary>
        /// Prompt the user with a one-button alert and a cancel button.
        /// </summary>
        Task DisplayAlertAsync(string title, string message, string cancel);

        /// <summary>
        /// Prompt the user with a two-button alert with a delegate for each button.
        /// </summary>
        Task DisplayAlertAsync(string title, string message, string negativeText, string positiveText, Action negativeAction, Action positiveAction);

        /// <summary>
        /// Returns an InputAlertResult that holds the text the user typed, using the given keyboard
        /// type.
        /// </summary>
        Task<InputAlertResult> DisplayInputAlertAsync(string title, string message, string ok, string cancel, KeyboardType keyboardType);

        /// <summary>
        /// Same as the overload above, but also shows placeholder text in the input field.
        /// </summary>
        Task<InputAlertResult> DisplayInputAlertAsync(string title, string message, string ok, string cancel, KeyboardType keyboardType, string inputPlaceholder);
    }
}
