/*
 * Shows a Material Snackbar anchored to the native view behind a Xamarin.Forms element. The
 * message, its duration and an optional action button are passed through. The shorter overload
 * forwards with no action, and the SDK's length enum is translated through a fixed lookup table.
 */
using System;
using System.Collections.Generic;
using Ill = Dordenor.Modules.Mobile.Logging;
using Abstractions = VellaTix.Sdk.Abstractions;
using Google.Android.Material.Snackbar;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Droid.Controls;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Droid.Services.Implementations
{
    public class DroidSnackbarService : ISnackbarService
    {
        /// <summary>
        /// A SnackbarLength outside these three keys would make the indexer below throw
        /// KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<SnackbarLength, int> snackbarLengthOptions = new Dictionary<SnackbarLength, int>
        {
            { SnackbarLength.Indefinite, Snackbar.LengthIndefinite },
            { SnackbarLength.Short, Snackbar.LengthShort },
            { SnackbarLength.Long, Snackbar.LengthLong }
        };

        public void ShowSnackbar(object viewRoot, string message, SnackbarLength length)
        {
            ShowSnackbar(viewRoot, message, length, null, null);
        }

        public void ShowSnackbar(object viewRoot, string message, SnackbarLength length, string actionMessage, Action action)
        {
            Ill.Contract.Requires<ArgumentNullException>(viewRoot != null, "viewRoot can not be null");

            Element element = viewRoot as Element;

            var snackbar = Snackbar.Make(element.GetNativeViewGroup() ?? element.GetNativeView(), message, snackbarLengthOptions[length]);
            // The action button is only added when its label has visible text. A null action still
            // shows the button, and tapping it simply closes the snackbar.
            if (!string.IsNullOrWhiteSpace(actionMessage))
            {
                snackbar.SetAction(actionMessage, (view) => {
                    action?.Invoke();
                });
            }
            snackbar.Show();
        }

    }
}
