/*
 * Shows Android alert, input, text-editor and rating dialogs for the shared alert interface. Each
 * one is a dialog fragment opened through a fragment transaction of the current activity. Every
 * public call builds a model that holds a TaskCompletionSource, shows the fragment on the UI
 * thread, awaits that task, and then dismisses the fragment with state loss allowed. The plain
 * alerts share a list of shown fragments, which is used to refuse a second dialog with the same
 * title and message. The rating dialog builds its like and dislike icons from an inflated layout
 * and records their click handlers, so that one tap can detach them all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Google.Android.Material.TextField;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Definitions;
using VellaTix.Sdk.Abstractions.Helpers;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Lib.Droid;
using VellaTix.Sdk.Lib.Droid.AlertDialogAndroid;
using VellaTix.Sdk.Lib.Droid.Infrastructure;
using VellaTix.Sdk.Lib.Droid.Services;
using VellaTix.Sdk.Portable.Extensions;
using Java.Lang;
using FragmentTransaction = AndroidX.Fragment.App.FragmentTransaction;
using Xamarin.Essentials;
using Xamarin.Forms.Platform.Android;
using Application = Xamarin.Forms.Application;
using Platform = Xamarin.Essentials.Platform;

namespace VellaTix.Sdk.XF.Droid.Services.Implementations
{
    /// <inheritdoc/>
    public class DroidAlertService : IAlertService
    {
        /// <summary>
        /// Tag passed to every Show call, so all dialogs from this service share it.
        /// </summary>
        private const string _dialogFragmentTag = "dialog";

        private readonly IDroidAlertDialogProvider droidAlertDialogProvider;
        private readonly IToastService toastService;
        private readonly IScreenService screenService;
        /// <summary>
        /// Fragments of the plain alerts now on screen; input and rating dialogs are never added.
        /// An entry is added only after Show succeeds and is removed once the answer has arrived.
        /// </summary>
        private readonly List<AlertDialogFragment> visibleDialogs = new List<AlertDialogFragment>();
        /// <summary>
        /// Click handler of each rating icon, keyed by its view, so that a tap can unsubscribe
        /// every recorded handler; the capacity of 2 fits the like and dislike icons of one dialog.
        /// </summary>
        private Dictionary<TextView, EventHandler> ratingIcons = new Dictionary<TextView, EventHandler>(2);

        /// <summary>
        /// Initializes a new instance of the <see cref="DroidAlertService"/> class.
        /// </summary>
        /// <param name="droidAlertDialogProvider">Provider for the types of AlertDialog</param>
        /// <param name="toastService">Toast alert service to be used in case of failure with the Activity</param>
        public DroidAlertService(IDroidAlertDialogProvider droidAlertDialogProvider, IToastService toastService, IScreenService screenService)
        {
            this.droidAlertDialogProvider = droidAlertDialogProvider;
            this.toastService = toastService;
            this.screenService = screenService;
        }

        /// <inheritdoc/>
        public async Task DisplayAlertAsync(string title, string message, string cancel)
        {
            // Negative button only: the positive text is empty and there are no actions, so the
            // caller simply waits for the answer, or returns at once if nothing was shown.
            await DisplayAlertAsync(title, message, cancel, string.Empty, null, null);
        }

        /// <inheritdoc />
        public async Task DisplayInfoAlertAsync(string title, string message, string ok)
        {
            // Mirror of the overload above: only the positive button has text, and the negative
            // text is empty.
            await DisplayAlertAsync(title, message, string.Empty, ok, null, null);
        }

        /// <inheritdoc/>
        public async Task<bool> DisplayAlertAsync(string title, string message, string ok, string cancel)
        {
            // If a dialog with the same title and message is already tracked, this returns false
            // at once and no second copy is shown.
            if (CheckIsDialogVisible(title, message))
            {
                return false;
            }

            var tcs = new TaskCompletionSource<bool>();

            var fragmentTransaction = GetFragmentTransactionForCurrentActivity();

            // A null transaction, meaning there is no current activity, skips the back-stack step.
            if (fragmentTransaction?.IsAddToBackStackAllowed == true)
            {
                fragmentTransaction.AddToBackStack(null);
            }

            // The title, message, button texts and the completion source travel to the fragment
            // through its model.
            var alert = AlertDialogFragment.NewInstance(droidAlertDialogProvider);

            alert.AlertDialogModel = new AlertDialogModel
            {
                Title = title,
                Message = message,
                PositiveButtonText = ok,
                NegativeButtonText = cancel,
                TaskCompletionSource = tcs,
            };

            // Show must run on the UI thread. If it throws IllegalStateException, the dialog is
            // not tracked, and the task is completed with false.
            Platform.CurrentActivity.RunOnUiThread(() =>
            {
                try
                {
                    alert.Show(fragmentTransaction, _dialogFragmentTag);
                    visibleDialogs.Add(alert);
                }
                catch (IllegalStateException)
                {
                    tcs.TrySetResult(false);
                }
            });

            // A Show that throws IllegalStateException completes the task with false right away,
            // so in that case this does not wait on a dialog that never appeared.
            var result = await alert.AlertDialogModel.TaskCompletionSource.Task;

            Platform.CurrentActivity.RunOnUiThread(() =>
            {
                try
                {
                    // Dismissal allows state loss and swallows IllegalStateException, so an answer
                    // that arrives after the activity saved its state still returns normally.
                    alert.DismissAllowingStateLoss();
                }
                catch (IllegalStateException)
                {
                }
            });

            // This runs right after the dismissal is posted, not after it finishes; removing a
            // fragment that was never added changes nothing.
            visibleDialogs.Remove(alert);

            return result;
        }

        /// <inheritdoc/>
        public async Task DisplayAlertAsync(string title, string message, string negativeText, string positiveText, Action? negativeAction, Action? positiveAction, bool isCancelable = true)
        {
            // Duplicate title and message: this returns without showing anything and without
            // running either action.
            if (CheckIsDialogVisible(title, message))
            {
                return;
            }

            var tcs = new TaskCompletionSource<bool>();

            var fragmentTransaction = GetFragmentTransactionForCurrentActivity();

            if (fragmentTransaction?.IsAddToBackStackAllowed == true)
            {
                fragmentTransaction.AddToBackStack(null);
            }

            var alert = AlertDialogFragment.NewInstance(droidAlertDialogProvider);

            // When false, the user cannot close the dialog with back or an outside touch, only
            // with a button.
            alert.Cancelable = isCancelable;

            alert.AlertDialogModel = new AlertDialogModel
            {
                Title = title,
                Message = message,
                NegativeButtonText = negativeText,
                PositiveButtonText = positiveText,
                NegativeAction = negativeAction,
                PositiveAction = positiveAction,
                TaskCompletionSource = tcs,
            };

            // Unlike the two-button overload, this awaits the UI-thread work, so the list check
            // below sees whether Show succeeded.
            await MainThread.InvokeOnMainThreadAsync(() =>
            {
                try
                {
                    if (fragmentTransaction != null)
                    {
                        alert.Show(fragmentTransaction, _dialogFragmentTag);
                        visibleDialogs.Add(alert);
                    }
                    else
                    {
                        // With no activity to host a fragment, the message falls back to a toast
                        // and the dialog is not tracked.
                        toastService.ShowToast(message);
                    }
                }
                catch (IllegalStateException)
                {
                    // Show failed while the activity was saving state; the dialog stays untracked,
                    // so the method returns without waiting.
                    return;
                }
                catch (Java.Lang.Exception e)
                {
                    // Any other Java exception is reported and also leaves the dialog untracked.
                    e.SendToSentry();
                }
            });

            // The show has run by now; if it failed or a toast was shown instead, the dialog is
            // not tracked and the method returns without waiting for an answer.
            if (!visibleDialogs.Contains(alert))
            {
                return;
            }

            await alert.AlertDialogModel.TaskCompletionSource.Task;

            // Dismiss is posted to the UI thread and the entry is removed, so the same title and
            // message can be shown again.
            Platform.CurrentActivity.RunOnUiThread(() => { alert.DismissAllowingStateLoss(); });
            visibleDialogs.Remove(alert);
        }

        /// <inheritdoc/>
        public async Task<InputAlertResult> DisplayInputAlertAsync(string title, string message, string ok, string cancel, KeyboardType keyboardType)
        {
            // Defaults to no placeholder; the next overload then adds single-line input.
            return await DisplayInputAlertAsync(title, message, ok, cancel, keyboardType, null);
        }

        /// <inheritdoc />
        public async Task<InputAlertResult> DisplayInputAlertAsync(string title, string message, string ok, string cancel, KeyboardType keyboardType, string inputPlaceholder)
        {
            return await DisplayInputAlertAsync(title, message, ok, cancel, keyboardType, inputPlaceholder, true);
        }

        /// <summary>
        /// Display input alert.
        /// </summary>
        private async Task<InputAlertResult> DisplayInputAlertAsync(string title, string message, string ok, string cancel, KeyboardType keyboardType, string inputPlaceholder, bool isSingleLine)
        {
            var tcs = new TaskCompletionSource<bool>();
            // Android input type for the requested keyboard; it is applied only in the single-line
            // branch.
            var androidInputType = DroidKeyboardHelper.GetKeyboardInfo(keyboardType);

            var frameLayout = new FrameLayout(Platform.CurrentActivity);
            var frameLayoutParams = new FrameLayout.LayoutParams(FrameLayout.LayoutParams.MatchParent, FrameLayout.LayoutParams.WrapContent);
            var density = Android.App.Application.Context.Resources.DisplayMetrics.Density;
            // Side margins of 20 dp are converted to pixels and truncated; for example, a density
            // of 2.75 gives (int)55.0 = 55 px, and a density of 1.5 gives 30 px.
            frameLayoutParams.LeftMargin = (int) (20 * density);
            frameLayoutParams.RightMargin = (int) (20 * density);

            //input setup
            var textInputLayout = GetTextInputLayout(frameLayout.Context);
            textInputLayout.Hint = inputPlaceholder;

            // The inflated layout must contain a view with the textInputEdit id; the cast and the
            // null-forgiving operator assume that it does.
            var editText = (TextInputEditText) textInputLayout.FindViewById(Lib.Droid.Resource.Id.textInputEdit)!;

            if(isSingleLine == false)
            {
                // Multi-line text replaces the requested keyboard type, so the keyboard argument
                // has no effect here.
                editText.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagMultiLine;
                editText.SetRawInputType(Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagMultiLine);
                // The field shows at least 5 lines and grows to at most 8.
                editText.SetMinLines(5);
                editText.SetMaxLines(8);
            }
            else
            {
                editText.InputType = androidInputType;
            }

            // This runs after the input type is set, so the single-line flag is applied last for
            // both branches.
            editText.SetSingleLine(isSingleLine);
            editText.LayoutParameters = frameLayoutParams;
            editText.SetTextAppearance(Lib.Droid.Resource.Style.DordenorAlertDialogTextStyle);
            editText.Focusable = true;
            editText.FocusableInTouchMode = true;
            frameLayout.AddView(textInputLayout);

            var fragmentTransaction = GetFragmentTransactionForCurrentActivity();

            if (fragmentTransaction?.IsAddToBackStackAllowed == true)
            {
                fragmentTransaction.AddToBackStack(null);
            }

            var alert = AlertDialogFragment.NewInstance(droidAlertDialogProvider);

            // The message is dropped in landscape. The initial result has IsOk false and the
            // field's text at build time, and that is what is returned unless the model's result
            // is replaced before the task completes.
            alert.AlertDialogModel = new AlertDialogModel
            {
                Title = title,
                Message = screenService.GetOrientation() == PageOrientation.Landscape ? string.Empty : message,
                PositiveButtonText = ok,
                NegativeButtonText = cancel,
                TaskCompletionSource = tcs,
                InputLayout = frameLayout,
                EditTextView = editText,
                TextInputLayout = textInputLayout,
                InputAlertResult = new InputAlertResult
                    { IsOk = false, InputValue = editText.Text }
            };

            // Input dialogs are not tracked in visibleDialogs, so identical prompts are not
            // refused as duplicates.
            Platform.CurrentActivity.RunOnUiThread(() =>
            {
                try
                {
                    alert.Show(fragmentTransaction, _dialogFragmentTag);
                }
                catch (IllegalStateException)
                {
                    tcs.TrySetResult(false);
                }
            });

            // A Show that throws completes this task with false, and the initial result is then
            // returned.
            await alert.AlertDialogModel.TaskCompletionSource.Task;

            Platform.CurrentActivity.RunOnUiThread(() =>
            {
                try
                {
                    alert.DismissAllowingStateLoss();
                }
                catch (IllegalStateException)
                {
                }
            });

            // The result is read from the model after the dismissal is posted, not from the task's
            // bool value.
            return alert.AlertDialogModel.InputAlertResult;
        }

        /// <inheritdoc />
        protected virtual TextInputLayout GetTextInputLayout(Context context)
        {
            // Virtual: a subclass may return another layout, which must still hold a view with the
            // textInputEdit id for the lookup in the caller.
            return (TextInputLayout)LayoutInflater.From(context)?.Inflate(VellaTix.Sdk.Lib.Droid.Resource.Layout.TextInputLayout, null)!;
        }

        /// <inheritdoc />
        public async Task<RatingAlertResult> DisplayRatingAlertAsync(string title, string likeText, string dislikeText, string remindLaterText, Action? likeAction, Action? dislikeAction, Action? remindLaterAction)
        {
            var tcs = new TaskCompletionSource<bool>();
            var mainView = new FrameLayout(Platform.CurrentActivity);
            var margin = new FrameLayout.LayoutParams(FrameLayout.LayoutParams.MatchParent, FrameLayout.LayoutParams.WrapContent);
            var density = Android.App.Application.Context.Resources.DisplayMetrics.Density;
            margin.LeftMargin = (int)(20 * density);
            margin.RightMargin = (int)(20 * density);

            // Each callback first completes the task with true, then waits 50 ms, and only then
            // runs the caller's action, so that action runs after the dialog's wait has been
            // released.
            var ratingView = SetupRatingDialog(likeText, dislikeText, mainView, async () =>
            {
                tcs.TrySetResult(true);
                await Task.Delay(50);
                likeAction?.Invoke();
            }, async () =>
            {
                tcs.TrySetResult(true);
                await Task.Delay(50);
                dislikeAction?.Invoke();
            });

            if (ratingView == null)
            {
                // Inflation or a view lookup failed; the method returns null and nothing is shown.
                return null;
            }

            var fragmentTransaction = GetFragmentTransactionForCurrentActivity();
            if (fragmentTransaction?.IsAddToBackStackAllowed == true)
            {
                fragmentTransaction.AddToBackStack(null);
            }

            var alert = RatingDialogFragment.NewInstance(null!);
            // The dislike action reaches only the icon callbacks above; the model carries the like
            // and remind-later actions.
            alert.RatingDialogModel = new RatingDialogModel()
            {
                Title =  title,
                RemindLaterButtonText = remindLaterText,
                TaskCompletionSource = tcs,
                MainLayout  = mainView,
                LikeButtonsLayout = ratingView,
                LikeAction = likeAction,
                RemindLaterAction = remindLaterAction

            };

            Platform.CurrentActivity.RunOnUiThread(() =>
            {
                try
                {
                    alert.Show(fragmentTransaction, _dialogFragmentTag);
                }
                catch (IllegalStateException)
                {
                    tcs.TrySetResult(false);
                }
            });

            // A Show that throws completes this task with false, and the result is then whatever
            // the model holds.
            await alert.RatingDialogModel.TaskCompletionSource.Task;

            Platform.CurrentActivity.RunOnUiThread(() =>
            {
                try
                {
                    alert.DismissAllowingStateLoss();
                }
                catch (IllegalStateException)
                {
                }
            });
            
            // The rating result comes from the model, not from the task's bool value.
            return alert.RatingDialogModel.RatingAlertResult;
        }

        /// <inheritdoc />
        public async Task<InputAlertResult> DisplayTextEditorAsync(string title, string ok, string cancel)
        {
            // Text editor: no message or placeholder, and the default keyboard; passing false
            // selects the multi-line branch with 5 to 8 lines.
            return await DisplayInputAlertAsync(title, null, ok, cancel, KeyboardType.Default, null, false);
        }

        private RelativeLayout? SetupRatingDialog(string likeText, string dislikeText, FrameLayout container,
            Action? likeAction, Action? dislikeAction)
        {
            // The layout is inflated without a parent and is attached to the container only after
            // all lookups succeed.
            var ratingLayout = (RelativeLayout)LayoutInflater.From(container.Context)
                ?.Inflate(Resource.Layout.RatingAlertLayout, null)!;

            if (ratingLayout == null)
            {
                return null;
            }

            var textLikeText = ratingLayout.FindViewById<TextView>(Resource.Id.likeText);
            var textLikeIcon = ratingLayout.FindViewById<TextView>(Resource.Id.likeIcon);
            var textDislikeText = ratingLayout.FindViewById<TextView>(Resource.Id.dislikeText);
            var textDislikeIcon = ratingLayout.FindViewById<TextView>(Resource.Id.dislikeIcon);
            // A single colour, ColorText from the app resources or its default, is used for both
            // the icons and the labels.
            var colorRatingIcon = VellaTix.Sdk.Portable.Extensions.ResourceDictionaryExtensions
                .GetResourceOrDefault<Xamarin.Forms.Color>(Application.Current.Resources, "ColorText").ToAndroid();

            if (textLikeText == null || textLikeIcon == null || textDislikeText == null ||
                textDislikeIcon == null)
            {
                return null;
            }

            // The icon glyph is a string from the app resources. The handler runs the like
            // callback and then unsubscribes every handler in ratingIcons, so later taps on either
            // icon do nothing.
            BuildRatingIcon((string)Application.Current.Resources["FontIconThumbUp"], textLikeIcon, colorRatingIcon,
                async (_, _) =>
                {
                    likeAction?.Invoke();
                    foreach (var icon in ratingIcons)
                    {
                        icon.Key.Click -= icon.Value;
                    }
                });

            // Same as the like icon, but it runs the dislike callback before detaching all
            // handlers.
            BuildRatingIcon((string)Application.Current.Resources["FontIconThumbDown"], textDislikeIcon,
                colorRatingIcon, async (_, _) =>
                {
                    dislikeAction?.Invoke();
                    foreach (var icon in ratingIcons)
                    {
                        icon.Key.Click -= icon.Value;
                    }
                });

            textLikeText.Text = likeText;
            textLikeText.SetTextColor(colorRatingIcon);
            textDislikeText.Text = dislikeText;
            textDislikeText.SetTextColor(colorRatingIcon);

            // The rating layout becomes the container's only child view here.
            container.AddView(ratingLayout);

            return ratingLayout;
        }

        /// <summary>
        /// Turns a text view into a clickable icon showing the glyph string, and records its
        /// handler for later removal.
        /// </summary>
        private void BuildRatingIcon(string icon, TextView iconTextView, Color colorRatingIcon,
            EventHandler clickAction)
        {
            iconTextView.Text = icon;
            iconTextView.SetTextColor(colorRatingIcon);
            iconTextView.Clickable = true;
            iconTextView.Click += clickAction;

            // Dictionary.Add throws if the same view is registered twice.
            ratingIcons.Add(iconTextView, clickAction);
        }

        private bool CheckIsDialogVisible(string title, string message)
        {
            // A dialog counts as a duplicate only when both its title and its message are equal;
            // the same title with a different message is still shown.
            return visibleDialogs.Any(x => x.AlertDialogModel?.Message == message && x.AlertDialogModel?.Title == title);
        }

        private FragmentTransaction? GetFragmentTransactionForCurrentActivity()
        {
            var activity = Platform.CurrentActivity;

            if (activity != null)
            {
                // When an activity exists, the transaction comes from its framework fragment
                // manager; the result is null if that manager is null.
                return activity.GetFragmentManager()?.BeginTransaction();
            }

            if (Platform.CurrentActivity is AppCompatActivity appCompatActivity)
            {
                return appCompatActivity.SupportFragmentManager.BeginTransaction();
            }

            // With no current activity, there is no transaction; callers then skip the back stack.
            return null;
        }
    }
}
