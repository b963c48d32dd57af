/*
 * Shows a snackbar on a view root with a message and a length, optionally with an action label and
 * callback.
 */
using System;
using Dordenor.Sdk.Abstractions.Data;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface ISnackbarService
    {
        /// <summary>
        /// Displays a snackbar message.
        /// </summary>
        /// <param name="message">Message.</param>
        void ShowSnackbar(object viewRoot, string message, SnackbarLength length);

        void ShowSnackbar(object viewRoot, string message, SnackbarLength length, string actionMessage, Action action);
    }
}
