using System;
using System.Threading.Tasks;
using Android.Widget;
using Google.Android.Material.TextField;
using InputAlertResult = Dordenor.Sdk.Abstractions.Data.InputAlertResult;

namespace VellaTix.Sdk.Lib.Droid.AlertDialogAndroid
{
    /// <summary>
    /// What an alert dialog shows and where its answer goes: the buttons' texts and actions, the
    /// optional input views, and the task completed with true (positive) or false (negative).
    /// </summary>
    public class AlertDialogModel
    {
        public string Title { get; set; }

        public string Message { get; set; }

        public string PositiveButtonText { get; set; }

        public string NegativeButtonText { get; set; }

        public Action PositiveAction { get; set; }

        public Action NegativeAction { get; set; }

        public TaskCompletionSource<bool> TaskCompletionSource { get; set; }

        public FrameLayout InputLayout { get; set; }

        public EditText EditTextView { get; set; }

        public TextInputLayout TextInputLayout { get; set; }

        /// <summary>
        /// Set for input alerts; the answer fills IsOk and the typed InputValue.
        /// </summary>
        public InputAlertResult InputAlertResult { get; set; }
    }
}
