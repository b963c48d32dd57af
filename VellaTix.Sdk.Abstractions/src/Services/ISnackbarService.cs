/*
 * Snackbar display on an untyped view root, with an overload that adds action text and an Action
 * callback.
 */
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface ISnackbarService
	{
		void ShowSnackbar(object viewRoot, string message, SnackbarLength length);
		void ShowSnackbar(object viewRoot, string message, SnackbarLength length, string actionMessage, System.Action action);
	}
}
