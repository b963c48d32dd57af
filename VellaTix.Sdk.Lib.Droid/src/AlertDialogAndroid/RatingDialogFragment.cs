/*
 * Builds a plain dialog from RatingDialogModel and reports the outcome through the model's
 * TaskCompletionSource. The remind-later button and any dismissal both report false; because the
 * source is completed with TrySetResult, only the first outcome counts and later calls do nothing.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using VellaTix.Sdk.Abstractions.Helpers;
using VellaTix.Sdk.Lib.Droid.Services;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;

namespace VellaTix.Sdk.Lib.Droid.AlertDialogAndroid
{
    /// <summary>
    /// Shows the rating dialog of <see cref="RatingDialogModel"/>: the title, the main layout with
    /// the like/dislike row, and the remind-later button.
    /// </summary>
    public class RatingDialogFragment : DialogFragment
    {
        IDroidAlertDialogProvider provider;

        public RatingDialogModel RatingDialogModel { get; set; }

        /// <summary>
        /// Only stores the provider; RatingDialogModel must be set before the dialog is created,
        /// since OnCreateDialog reads it without a null check.
        /// </summary>
        public static RatingDialogFragment NewInstance(IDroidAlertDialogProvider provider)
        {
            return new RatingDialogFragment { provider = provider };
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var model = RatingDialogModel;
            var dialog = new Dialog(Activity);
            // Removes the system title bar so only the model's own title view shows.
            dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

            var content = new LinearLayout(Activity);
            // Each part is optional: an empty title or remind-later text and a null main layout
            // are simply left out.
            if (!string.IsNullOrEmpty(model.Title))
                content.AddView(new TextView(Activity) { Text = model.Title });
            if (model.MainLayout != null)
                content.AddView(model.MainLayout);
            if (!string.IsNullOrEmpty(model.RemindLaterButtonText))
            {
                var remindLater = new Button(Activity) { Text = model.RemindLaterButtonText };
                remindLater.Click += (s, e) =>
                {
                    // Runs the model's action first, then completes the task with false.
                    model.RemindLaterAction?.Invoke();
                    Answered(false);
                };
                content.AddView(remindLater);
            }

            dialog.SetContentView(content);
            return dialog;
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            Answered(false);
        }

        void Answered(bool result)
        {
            if (RatingDialogModel == null)
                return;

            // Creates the result object before the task completes, so code resumed by TrySetResult
            // can read it without a null check.
            RatingDialogModel.RatingAlertResult ??= new RatingAlertResult();
            RatingDialogModel.TaskCompletionSource?.TrySetResult(result);
        }
    }
}
