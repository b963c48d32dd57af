/*
 * Shows a PIN dialog and returns a bool. Callers pass async callbacks that return a Task for
 * success and, in two overloads, for error and cancel.
 */
using System;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPinDialogService
    {
        Task<bool> DisplayDialogAsync(string title, string message, string okButtonText, string cancelButtonText, string placeholder,
            Func<Task> actionOnSuccess, Func<Task> actionOnError, Func<Task> actionOnCancel, bool repeatOnError);

        /// <summary>
        /// This overload takes a restricted content model in place of the message and button texts.
        /// </summary>
        Task<bool> DisplayDialogAsync(string title, Models.RestrictedContent.IRestrictedContent restrictedContentModel,
            string placeholder, Func<Task> actionOnSuccess, Func<Task> actionOnError, Func<Task> actionOnCancel, bool repeatOnError);

        /// <summary>
        /// This overload takes only a success callback, and keepToken and isPinHandled both default
        /// to false.
        /// </summary>
        Task<bool> DisplayDialogAsync(string title, Models.RestrictedContent.IRestrictedContent restrictedContent, string placeholder,
            Func<Task> actionOnSuccess, bool keepToken = false, bool isPinHandled = false);
    }
}
