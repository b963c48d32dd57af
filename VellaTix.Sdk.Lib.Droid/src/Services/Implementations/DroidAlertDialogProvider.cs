using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using VellaTix.Sdk.Lib.Droid.AlertDialogAndroid;

namespace VellaTix.Sdk.Lib.Droid.Services.Implementations
{
    /// <summary>
    /// The plain alert dialog: title, message, the optional input layout and one button for each
    /// button text given. A button runs its action and completes the model's task (positive true,
    /// negative false) and closes the dialog; an input alert also records the typed text.
    /// </summary>
    public class DroidAlertDialogProvider : IDroidAlertDialogProvider
    {
        public Dialog CreateAlertDialog(Context context, AlertDialogModel model)
        {
            var dialog = new Dialog(context);
            dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

            var content = new LinearLayout(context);
            AddText(content, model.Title);
            AddText(content, model.Message);
            if (model.InputLayout != null)
                content.AddView(model.InputLayout);

            // As Android's alert dialog, a button closes the dialog once it has answered.
            AddButton(content, model.NegativeButtonText, () => { Answer(model, false); dialog.Dismiss(); });
            AddButton(content, model.PositiveButtonText, () => { Answer(model, true); dialog.Dismiss(); });

            dialog.SetContentView(content);
            return dialog;
        }

        static void Answer(AlertDialogModel model, bool positive)
        {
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
            if (string.IsNullOrEmpty(text))
                return;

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
