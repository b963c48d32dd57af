using Android.App;
using Android.Content;
using Android.OS;
using VellaTix.Sdk.Lib.Droid.Services;
using VellaTix.Sdk.Lib.Droid.Services.Implementations;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;

namespace VellaTix.Sdk.Lib.Droid.AlertDialogAndroid
{
    /// <summary>
    /// Shows the dialog the provider builds for <see cref="AlertDialogModel"/>. Closing it without
    /// an answer (back, outside tap) answers negative.
    /// </summary>
    public class AlertDialogFragment : DialogFragment
    {
        IDroidAlertDialogProvider provider;

        public AlertDialogModel AlertDialogModel { get; set; }

        /// <summary>
        /// A null provider gives the plain dialog.
        /// </summary>
        public static AlertDialogFragment NewInstance(IDroidAlertDialogProvider provider)
        {
            return new AlertDialogFragment { provider = provider ?? new DroidAlertDialogProvider() };
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = provider.CreateAlertDialog(Activity, AlertDialogModel);
            dialog.SetCanceledOnTouchOutside(Cancelable);
            return dialog;
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            AlertDialogModel?.TaskCompletionSource?.TrySetResult(false);
        }
    }
}
