using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Google.Android.Material.TextField;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Helpers;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Sentry.Data;
using VellaTix.Sdk.Lib.Droid.AlertDialogAndroid;
using VellaTix.Sdk.Lib.Droid.Infrastructure;
using Java.Lang;
using Xamarin.Essentials;
using Application = Android.App.Application;
using Exception = System.Exception;
using FrameLayout = Android.Widget.FrameLayout;

namespace VellaTix.Sdk.Lib.Droid.Services.Implementations
{
    public class DroidAlertService : IAlertService {
        #region Member

        private readonly IToastService toastService;
        private readonly System.Collections.Generic.List<AlertDialogFragment> visibleDialogs = new System.Collections.Generic.List<AlertDialogFragment>();

        #endregion

        #region Constructor

        public DroidAlertService(IToastService toastService) {
            this.toastService = toastService;
        }

        #endregion

        #region Interface Implementations

        /// <inheritdoc />
        public async Task DisplayAlertAsync(string title, string message, string cancel) {
            // Passes two null actions and an empty positive text; cancel becomes the negative
            // button.
            await DisplayAlertAsync(title, message, cancel, string.Empty, null, null);
        }

        /// <inheritdoc />
        public async Task<bool> DisplayAlertAsync(string title, string message, string ok, string cancel) {
            // An identical title and message already on screen makes this call return false at
            // once, the same value as a declined answer.
            if(CheckIsDialogVisible(title, message)) {
                return false;
            }
            var taskCompletionSource = new TaskCompletionSource<bool>();
            // The cast yields null when the current activity is not an AppCompatActivity. Here
            // that null transaction ends the call with false.
            var fragmentTransaction = (Platform.CurrentActivity as AppCompatActivity)?.SupportFragmentManager.BeginTransaction();
            if(fragmentTransaction == null) {
                return false;
            }

            // AddToBackStack is only legal when the transaction allows it.
            if(fragmentTransaction?.IsAddToBackStackAllowed ?? false) {
                fragmentTransaction.AddToBackStack(null);
            }

            var alert = AlertDialogFragment.NewInstance(null);
            alert.AlertDialogModel = new AlertDialogModel {
                Title = title,
                Message = message,
                PositiveButtonText = ok,
                NegativeButtonText = cancel,
                TaskCompletionSource = taskCompletionSource
            };
            // Show and the list update run on the UI thread. The await below can begin before the
            // dialog is actually on screen.
            Platform.CurrentActivity.RunOnUiThread(() => {
                try {
                    alert.Show(fragmentTransaction, "dialog");
                    // Added only after Show succeeds; if Show throws, later identical messages are
                    // not blocked.
                    visibleDialogs.Add(alert);
                } catch(IllegalStateException) {
                    // There is a bug in androidx where DialogFragment cannot be shown from threads other
                    // than main thread and it results in an exception. For now complete the task as declined.
                    taskCompletionSource.TrySetResult(false);
                    // https://issuetracker.google.com/issues/36929400
                }
            });

            // Block the task until user takes an actions.
            var result = await alert.AlertDialogModel.TaskCompletionSource.Task;
            // Dismiss is posted to the UI thread once the task completes. DismissAllowingStateLoss
            // still runs when the activity has already saved its state.
            Platform.CurrentActivity.RunOnUiThread(() => {
                try {
                    alert.DismissAllowingStateLoss();
                } catch (IllegalStateException) {
                    // There is a bug in androidx where DialogFragment cannot be shown or dismissed from threads other
                    // than the thread that it is created from and it results in an exception. For now try to ignore it.
                    // https://issuetracker.google.com/issues/36929400
                }
            });
            // Removal happens after the await on whatever thread resumes it, not on the UI thread
            // where Add ran. The list itself has no locking.
            visibleDialogs.Remove(alert);
            return result;
        }

        /// <inheritdoc />
        public async Task DisplayAlertAsync(string title, string message, string negativeText, string positiveText, Action negativeAction, Action positiveAction) {
            // A duplicate returns without running either action and without showing a toast.
            if(CheckIsDialogVisible(title, message)) {
                return;
            }
            var taskCompletionSource = new TaskCompletionSource<bool>();
            var fragmentTransaction = (Platform.CurrentActivity as AppCompatActivity)?.SupportFragmentManager.BeginTransaction();

            if(fragmentTransaction?.IsAddToBackStackAllowed ?? false) {
                fragmentTransaction.AddToBackStack(null);
            }

            var alert = AlertDialogFragment.NewInstance(null);
            alert.AlertDialogModel = new AlertDialogModel {
                Title = title,
                Message = message,
                NegativeButtonText = negativeText,
                PositiveButtonText = positiveText,
                NegativeAction = negativeAction,
                PositiveAction = positiveAction,
                TaskCompletionSource = taskCompletionSource
            };

            Platform.CurrentActivity.RunOnUiThread(() => {
                try {
                    if(fragmentTransaction != null) {
                        alert.Show(fragmentTransaction, "dialog");
                    } else {
                        // With no AppCompatActivity there is no transaction, so a toast shows the
                        // message instead. The alert is still added to visibleDialogs and its
                        // task completion source is then completed with false.
                        toastService.ShowToast(message);
                    }
                    // This line runs after either branch, so a repeat of the same title and
                    // message is suppressed while this call waits. If Show throws, the alert is
                    // never added; an IllegalStateException completes the task with false.
                    visibleDialogs.Add(alert);
                    if(fragmentTransaction == null) {
                        taskCompletionSource.TrySetResult(false);
                    }
                } catch(IllegalStateException) {
                    // There is a bug in androidx where DialogFragment cannot be shown from threads other
                    // than main thread and it results in an exception. For now complete the task as declined.
                    taskCompletionSource.TrySetResult(false);
                    // https://issuetracker.google.com/issues/36929400
                } catch(Java.Lang.Exception e) {
                    e.SendToSentry();
                }
            });

            // Block the task until user takes an actions.
            await alert.AlertDialogModel.TaskCompletionSource.Task;

            // This overload has no IllegalStateException guard around the dismiss, unlike the
            // others.
            Platform.CurrentActivity.RunOnUiThread(() => {
                if(fragmentTransaction != null) {
                    alert.DismissAllowingStateLoss();
                }
            });
            
            // ReSharper disable once PossibleNullReferenceException
            visibleDialogs.Remove(alert);
        }

        /// <inheritdoc />
        public async Task<InputAlertResult> DisplayInputAlertAsync(string title, string message, string ok, string cancel,
            KeyboardType keyboardType) {

            return await DisplayInputAlertAsync(title, message, ok, cancel, keyboardType, null);
        }

        /// <inheritdoc />
        public async Task<InputAlertResult> DisplayInputAlertAsync(string title, string message, string ok, string cancel, KeyboardType keyboardType,
            string inputPlaceholder) {

            // The bool result of this task is ignored; the outcome is read from InputAlertResult
            // instead.
            var taskCompletionSource = new TaskCompletionSource<bool>();

            // Get keyboard info
            var keyboardInfo = DroidKeyboardHelper.GetKeyboardInfo(keyboardType);

            // Wrapping the input in a FrameLayout lets the edit text carry margins through
            // FrameLayout.LayoutParams.
            var alertLayout = new FrameLayout(Platform.CurrentActivity);
            var layoutParams = new FrameLayout.LayoutParams(
                ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.WrapContent)
            {
                // Add left and right margin to align with dialog message
                LeftMargin = (int)(20 * Application.Context.Resources.DisplayMetrics.Density),
                RightMargin = (int)(20 * Application.Context.Resources.DisplayMetrics.Density)
            };
            
            var inputLayout = (TextInputLayout)LayoutInflater.From(alertLayout.Context).Inflate(Resource.Layout.TextInputLayout, null);
            inputLayout.Hint = inputPlaceholder;
            var editText = (TextInputEditText)inputLayout.FindViewById(Resource.Id.textInputEdit);
            editText.SetSingleLine();
            editText.LayoutParameters = layoutParams;
            editText.SetTextAppearance(Resource.Style.DordenorAlertDialogTextStyle);

            // Make EditText focusable for the keyboard to appear.
            editText.Focusable = true;
            editText.FocusableInTouchMode = true;
            // Set after the focus flags, this input type comes from keyboardType and replaces any
            // type the inflated layout declared.
            editText.InputType = keyboardInfo;

            alertLayout.AddView(inputLayout);

            var fragmentTransaction = (Platform.CurrentActivity as AppCompatActivity)?.SupportFragmentManager.BeginTransaction();
            if(fragmentTransaction == null) {
                return new InputAlertResult {
                    IsOk = false,
                    InputValue = editText.Text
                };
            }

            if(fragmentTransaction?.IsAddToBackStackAllowed ?? false) {
                fragmentTransaction.AddToBackStack(null);
            }

            var alert = AlertDialogFragment.NewInstance(null);
            alert.AlertDialogModel = new AlertDialogModel {
                Title = title,
                Message = message,
                PositiveButtonText = ok,
                NegativeButtonText = cancel,
                TaskCompletionSource = taskCompletionSource,
                InputLayout = alertLayout,
                EditTextView = editText,
                TextInputLayout = inputLayout,
                InputAlertResult = new InputAlertResult {
                    IsOk = false,
                    InputValue = editText.Text
                }
            };

            Platform.CurrentActivity.RunOnUiThread(() => {
                try {
                    alert.Show(fragmentTransaction, "dialog");
                } catch(IllegalStateException) {
                    // There is a bug in androidx where DialogFragment cannot be shown from threads other
                    // than main thread and it results in an exception. For now complete the task as declined.
                    taskCompletionSource.TrySetResult(false);
                    // https://issuetracker.google.com/issues/36929400
                }
            });

            // Block the task until user takes an actions.
            await alert.AlertDialogModel.TaskCompletionSource.Task;
            Platform.CurrentActivity.RunOnUiThread(() => {
                try {
                    alert.DismissAllowingStateLoss();
                } catch (IllegalStateException) {
                    // There is a bug in androidx where DialogFragment cannot be shown or dismissed from threads other
                    // than the thread that it is created from and it results in an exception. For now try to ignore it.
                    // https://issuetracker.google.com/issues/36929400
                }
            });
            // Returns the model's InputAlertResult as it stands once the task has completed.
            return alert.AlertDialogModel.InputAlertResult;
        }
        
        #endregion

        #region Private Methods

        private bool CheckIsDialogVisible(string title, string message)
        {
            // Two dialogs count as the same when both Message and Title are equal; a dialog whose
            // model is null never matches. Only the two yes/no overloads consult and fill
            // visibleDialogs, so input prompts are never de-duplicated.
            return visibleDialogs.Any(x => x.AlertDialogModel?.Message == message && x.AlertDialogModel?.Title == title);
        }

        #endregion
    }
}
