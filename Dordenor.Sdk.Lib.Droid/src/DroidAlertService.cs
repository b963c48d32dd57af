/*
 * Shows modal alert dialogs as fragments on the current activity and lets callers await the user's
 * answer. Each dialog is built the same way: a fragment transaction on the activity's fragment
 * manager, an AlertDialogFragment carrying a model with the texts and a TaskCompletionSource, a
 * Show posted to the UI thread, then an await on that source, followed by a dismiss posted to the
 * UI thread. The button dialogs keep a list of shown dialogs, so a second request with the same
 * title and message is dropped while the first is up. The input dialog skips that check.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.Text;
using Android.Views;
using Android.Widget;
using Google.Android.Material.TextField;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Helpers;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Lib.Droid.AlertDialogAndroid;
using Dordenor.Sdk.Lib.Droid.Infrastructure;
using AlertDialogModel = VellaTix.Sdk.Lib.Droid.AlertDialogAndroid.AlertDialogModel;
using Java.Lang;

using Plugin.CurrentActivity;


namespace Dordenor.Sdk.Lib.Droid.Services.Implementations
{
    public class DroidAlertService : IAlertService
    {
        /// <summary>
        /// Dialogs on screen from the button overloads. A dialog is added only after Show succeeds
        /// and removed once its awaited answer arrives, and this list drives the duplicate check.
        /// </summary>
        readonly List<AlertDialogFragment> visibleDialogs = new List<AlertDialogFragment>();


        #region DisplayAlertAsync overloads

        /// <summary>
        /// A single-button alert: cancel becomes the negative text, the positive text is empty and
        /// no actions run.
        /// </summary>
        public async Task DisplayAlertAsync(string title, string message, string cancel)
        {
            await this.DisplayAlertAsync(title, message, cancel, string.Empty, null, null);
        }

        public async Task<bool> DisplayAlertAsync(string title, string message, string ok, string cancel)
        {
            bool returnValue = false;

            // A dialog with the same title and message is already shown, so this one is skipped
            // and the caller gets false at once.
            if (this.CheckIsDialogVisible(title, message))
                return returnValue;

            var tcs = new TaskCompletionSource<bool>();

            var ft = CrossCurrentActivity.Current.Activity.FragmentManager.BeginTransaction();
            // The check avoids calling AddToBackStack on a transaction that disallows it; when it
            // is allowed, the dialog joins the back stack.
            if (ft.IsAddToBackStackAllowed)
                ft.AddToBackStack(null);

            var alert = AlertDialogFragment.NewInstance(null);
            alert.AlertDialogModel = new AlertDialogModel
            {
                Title = title,
                Message = message,
                PositiveButtonText = ok,
                NegativeButtonText = cancel,
                TaskCompletionSource = tcs
            };

            // Show must run on the UI thread. If the activity state is already saved, Show throws,
            // and the source is completed with false so that the await below does not hang.
            CrossCurrentActivity.Current.Activity.RunOnUiThread(() =>
             {
                 try
                 {
                     alert.Show(ft, "dialog");
                     visibleDialogs.Add(alert);
                 }
                 catch (IllegalStateException) { tcs.TrySetResult(false); } // DialogFragment.Show() cannot be called when the activity has been saved...
             });

            // Resumes once the shared source gets a result; within this class, that only happens
            // with false after a failed Show.
            returnValue = await alert.AlertDialogModel.TaskCompletionSource.Task;

            CrossCurrentActivity.Current.Activity.RunOnUiThread(() =>
             {
                 try
                 {
                     alert.DismissAllowingStateLoss();
                 }
                 catch (IllegalStateException) { } // DialogFragment.Dismiss() cannot be called when the activity has been saved...
             });
            // The dialog leaves the tracking list right after the dismiss is posted, not after it
            // runs, so the same title and message can be requested again at once.
            visibleDialogs.Remove(alert);

            return returnValue;
        }

        /// <summary>
        /// Unlike the two-button overload, this one returns nothing; the caller's negative and
        /// positive actions travel on the model instead.
        /// </summary>
        public async Task DisplayAlertAsync(string title, string message, string negativeText, string positiveText, System.Action negativeAction, System.Action positiveAction)
        {
            if (this.CheckIsDialogVisible(title, message))
                return;

            var tcs = new TaskCompletionSource<bool>();

            var ft = CrossCurrentActivity.Current.Activity.FragmentManager.BeginTransaction();
            if (ft.IsAddToBackStackAllowed)
                ft.AddToBackStack(null);

            var alert = AlertDialogFragment.NewInstance(null);
            alert.AlertDialogModel = new AlertDialogModel
            {
                Title = title,
                Message = message,
                NegativeButtonText = negativeText,
                PositiveButtonText = positiveText,
                NegativeAction = negativeAction,
                PositiveAction = positiveAction,
                TaskCompletionSource = tcs
            };

            CrossCurrentActivity.Current.Activity.RunOnUiThread(() =>
             {
                 try
                 {
                     alert.Show(ft, "dialog");
                     visibleDialogs.Add(alert);
                 }
                 catch (IllegalStateException) { tcs.TrySetResult(false); } // DialogFragment.Show() cannot be called when the activity has been saved...
             });

            // Waits on the same source; its bool result is discarded here.
            await alert.AlertDialogModel.TaskCompletionSource.Task;

            CrossCurrentActivity.Current.Activity.RunOnUiThread(() =>
             {
                 alert.DismissAllowingStateLoss();
             });
            visibleDialogs.Remove(alert);
        }
        #endregion

        public async Task<InputAlertResult> DisplayInputAlertAsync(string title, string message, string ok, string cancel, KeyboardType keyboardType)
        {
            return await this.DisplayInputAlertAsync(title, message, ok, cancel, keyboardType, null);
        }

        /// <summary>
        /// Builds a text field inside a frame, hands it to the dialog through the model, and
        /// returns the model's InputAlertResult once the source completes. No duplicate check is
        /// made, and this dialog is never added to the tracking list.
        /// </summary>
        public async Task<InputAlertResult> DisplayInputAlertAsync(string title, string message, string ok, string cancel, KeyboardType keyboardType, string inputPlaceholder)
        {
            bool returnValue = false;
            var tcs = new TaskCompletionSource<bool>();

            // Maps the abstract keyboard type to the Android input type that is applied to the
            // field below.
            var inputType = DroidKeyboardHelper.GetKeyboardInfo(keyboardType);

            //Create edit text
            var inputLayout = new FrameLayout(CrossCurrentActivity.Current.Activity);
            var param = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            float d = Android.App.Application.Context.Resources.DisplayMetrics.Density;
            // Each margin is 20 dp converted to pixels by the density and truncated: at density
            // 2.625 that is 52.5, stored as 52.
            param.LeftMargin = (int)(20.0f * d);
            param.RightMargin = (int)(20.0f * d);
            var textinputLayout = (TextInputLayout)LayoutInflater.From(inputLayout.Context).Inflate(Resource.Layout.TextInputLayout, null);
            textinputLayout.Hint = inputPlaceholder;
            var editText = textinputLayout.FindViewById<EditText>(Resource.Id.textInputEdit);
            editText.SetSingleLine();
            editText.LayoutParameters = param;
            // SetTextAppearance with only a style id exists from API 23 on; older versions need
            // the overload that also takes a context.
            if ((int)Android.OS.Build.VERSION.SdkInt < 23)
                editText.SetTextAppearance(CrossCurrentActivity.Current.Activity, Resource.Style.DordenorAlertDialogTextStyle);
            else
                editText.SetTextAppearance(Resource.Style.DordenorAlertDialogTextStyle);
            editText.Focusable = true;
            editText.FocusableInTouchMode = true;
            editText.InputType = inputType;

            inputLayout.AddView(textinputLayout);

            //Create and launch dialog
            var ft = CrossCurrentActivity.Current.Activity.FragmentManager.BeginTransaction();
            if (ft.IsAddToBackStackAllowed)
                ft.AddToBackStack(null);

            var alert = AlertDialogFragment.NewInstance(null);
            // The result object is created now, with IsOk false and the field's text at this
            // moment. Whatever it holds after the await is what the method returns.
            alert.AlertDialogModel = new AlertDialogModel
            {
                Title = title,
                Message = message,
                PositiveButtonText = ok,
                NegativeButtonText = cancel,
                TaskCompletionSource = tcs,
                InputLayout = inputLayout,
                EditTextView = editText,
                TextInputLayout = textinputLayout,
                InputAlertResult = new InputAlertResult
                {
                    IsOk = returnValue,
                    InputValue = editText.Text
                }
            };

            CrossCurrentActivity.Current.Activity.RunOnUiThread(() =>
            {
                try
                {
                    alert.Show(ft, "dialog");
                }
                catch (IllegalStateException) { tcs.TrySetResult(false); } // DialogFragment.Show() cannot be called when the activity has been saved...
            });

            await alert.AlertDialogModel.TaskCompletionSource.Task;

            CrossCurrentActivity.Current.Activity.RunOnUiThread(() =>
            {
                try
                {
                    alert.DismissAllowingStateLoss();
                }
                catch (IllegalStateException) { } // DialogFragment.Dismiss() cannot be called when the activity has been saved...
            });

            return alert.AlertDialogModel.InputAlertResult;
        }

        bool CheckIsDialogVisible(string title, string message)
        {
            var visible = visibleDialogs?.Where(x => x.AlertDialogModel?.Message == message && x.AlertDialogModel?.Title == title);

            if (visible == null)
                return false;

            return visible.Count() > 0;
        }
    }
}
