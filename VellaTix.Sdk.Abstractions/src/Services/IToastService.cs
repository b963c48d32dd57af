/*
 * Toast display with default timing, with a ToastLength, or with a duration in milliseconds.
 */
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IToastService
	{
		void ShowToast(string message);
		void ShowToast(string message, ToastLength toastLength);
		void ShowToast(string message, int durationMs);
	}
}
