/*
 * Formats player and API error strings and shows error alerts asynchronously. ActionOnError and
 * OnErrorAlertClosed are settable callbacks held by the handler.
 */
using System;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerErrorHandler
    {
        Action ActionOnError { get; set; }
        Func<Task> OnErrorAlertClosed { get; set; }

        string FormatApiErrorString(int errorCode);
        string FormatErrorString(PlayerError playerError, string key);
        string FormatErrorString(PlayerError playerError, string key, object formatData);
        /// <summary>
        /// HandleCustomErrorAsync comes in a Func&lt;Task&gt; form and a plain Action form, and
        /// titleKey defaults to null in both.
        /// </summary>
        Task HandleCustomErrorAsync(string errorMessage, string okButtonKey, string cancelButtonKey, Func<Task> okActionAsync, Func<Task> cancelActionAsync, string titleKey = null);
        Task HandleCustomErrorAsync(string errorMessage, string okButtonKey, string cancelButtonKey, Action okAction, Action cancelAction, string titleKey = null);
        Task HandleErrorAsync(PlayerError playerErrorType);
        /// <summary>
        /// This overload adds a data object, in the same way FormatErrorString has a formatData
        /// variant.
        /// </summary>
        Task HandleErrorAsync(PlayerError playerErrorType, object dataObject);
    }
}
