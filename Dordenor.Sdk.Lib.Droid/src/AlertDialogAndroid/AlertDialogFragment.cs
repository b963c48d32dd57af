using Android.App;
using Android.Content;
using Android.OS;
using VellaTix.Sdk.Lib.Droid.AlertDialogAndroid;
using VellaTix.Sdk.Lib.Droid.Services.Implementations;

namespace Dordenor.Sdk.Lib.Droid.AlertDialogAndroid
{
    /// <summary>
    /// The framework dialog fragment of an <see cref="AlertDialogModel"/>, showing DroidAlertDialogProvider's plain alert
    /// dialog; closing the dialog without an answer answers negative.
    /// </summary>
    public class AlertDialogFragment : DialogFragment
    {
        public AlertDialogModel AlertDialogModel { get; set; }

        /// <summary>
        /// Android's fragment factory; the dialog takes no arguments, its model is set afterwards.
        /// </summary>
        public static AlertDialogFragment NewInstance(Bundle arguments)
        {
            return new AlertDialogFragment();
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return new DroidAlertDialogProvider().CreateAlertDialog(Activity, AlertDialogModel);
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            AlertDialogModel?.TaskCompletionSource?.TrySetResult(false);
        }
    }
}
