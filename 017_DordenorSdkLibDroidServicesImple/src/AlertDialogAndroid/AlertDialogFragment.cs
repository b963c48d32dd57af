using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Dordenor.Sdk.Lib.Droid.AlertDialogAndroid
{
    /// <summary>
    /// The framework dialog fragment of an <see cref="AlertDialogModel"/>: title, message, the
    /// optional input layout and one button per button text. A button runs its action and completes
    /// the model's task (positive true, negative false); closing the dialog without an answer
    /// answers negative.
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
            var model = AlertDialogModel;
            var dialog = new Dialog(Activity);
            dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

            var content = new LinearLayout(Activity);
            AddText(content, model.Title);
            AddText(content, model.Message);
            if (model.InputLayout != null)
                content.AddView(model.InputLayout);
            AddButton(content, model.NegativeButtonText, () => Answer(false));
            AddButton(content, model.PositiveButtonText, () => Answer(true));

            dialog.SetContentView(content);
            return dialog;
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            AlertDialogModel?.TaskCompletionSource?.TrySetResult(false);
        }

        void Answer(bool positive)
        {
            var model = AlertDialogModel;
            if (model.InputAlertResult != null)
            {
                model.InputAlertResult.IsOk = positive;
                model.InputAlertResult.InputValue = model.EditTextView?.Text;
            }

            if (positive)
                model.PositiveAction?.Invoke();
            else
                model.NegativeAction?.Invoke();

            model.TaskCompletionSource?.TrySetResult(positive);
        }

        static void AddText(ViewGroup content, string text)
        {
            if (!string.IsNullOrEmpty(text))
                content.AddView(new TextView(content.Context) { Text = text });
        }

        static void AddButton(ViewGroup content, string text, System.Action onClick)
        {
            if (string.IsNullOrEmpty(text))
                return;

            var button = new Button(content.Context) { Text = text };
            button.Click += (s, e) => onClick();
            content.AddView(button);
        }
    }
}
