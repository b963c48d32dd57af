using Dordenor.Sdk.Abstractions.Data;

namespace Dordenor.Sdk.Abstractions.Services
{
    /// <summary>
    /// Shows short toast messages with a default, a named or an exact duration.
    /// </summary>
    public interface IToastService
    {
        /// <summary>
        /// Displays a toast message. Duration - 3s.
        /// </summary>
        /// <param name="message">Message.</param>
        void ShowToast(string message);

        /// <summary>
        /// Displays a toast message. Duration - long (customizable on implementation level).
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="toastLength"><see cref="ToastLength"/>.</param>
        void ShowToast(string message, ToastLength toastLength);

        /// <summary>
        /// Displays a toast message.
        /// </summary>
        /// <param name="message">Message.</param>
        /// <param name="durationMs">Duration period in milliseconds.</param>
        void ShowToast(string message, int durationMs);
    }
}
