/*
 * Presents the floating-label entry on Android as a Material TextInputLayout inflated from a
 * layout resource. For each new element it builds the layout, applies text, hint, colors, password
 * mode and keyboard, then hooks the edit text's text and focus events. Later property changes
 * reapply only the setting that changed. Text flows both ways: typing writes Element.Text, and
 * element text changes are written back to the edit text under a flag so the echo is not copied
 * again. A spare EditText that is never shown supplies the theme's default text and hint colors.
 */
using Android.App;
using Android.Content;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.AppCompat;

using Google.Android.Material.TextField;

using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Droid.Controls;

using Dordenor.Sdk.XF.Droid.Extensions;

using System;
using System.ComponentModel;
using AndroidColor = Android.Graphics.Color;
using FormsColor = Xamarin.Forms.Color;
using AText = Android.Text;

[assembly: ExportRenderer(typeof(FloatingLabelGo), typeof(FloatingLabelGoRendererDroid))]
namespace VellaTix.Sdk.XF.Droid.Controls
{
    public class FloatingLabelGoRendererDroid : Xamarin.Forms.Platform.Android.AppCompat.ViewRenderer<FloatingLabelGo, TextInputLayout>
    {
        /// <summary>
        /// Holds the platform default colors, used when the element's colors are Color.Default.
        /// </summary>
        private EditText defaultEditTextForValues;
        /// <summary>
        /// True only while SetText is writing to the edit text.
        /// </summary>
        bool preventTextLoop = false;

        protected override void OnElementChanged(ElementChangedEventArgs<FloatingLabelGo> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null)
            {
                // Handlers are removed from the current edit text before a new layout replaces the
                // native control below.
                Control.EditText.TextChanged -= EditTextOnTextChanged;
                Control.EditText.FocusChange -= EditTextFocusChange;
            }

            if (e.NewElement != null)
            {
                // Each new element gets a freshly inflated layout, not a reused one.
                var textInputLayout = CreateNativeControl();                
                
                SetNativeControl(textInputLayout);

                defaultEditTextForValues = new EditText(Context);

                // The initial values are applied before the handlers are attached, so setting the
                // starting text does not raise a write back to the element.
                SetText();
                SetHintText();
                SetTextColor();
                SetBackgroundColor();
                SetHintColor();
                SetIsPassword();
                // SetKeyboard runs after SetIsPassword because it overwrites InputType and then
                // reapplies password mode itself.
                SetKeyboard();

                Control.EditText.TextChanged += EditTextOnTextChanged;
                Control.EditText.FocusChange += EditTextFocusChange;
            }
        }

        void EditTextFocusChange(object sender, Android.Views.View.FocusChangeEventArgs e)
        {
            // Focus events are handled only when both callbacks are assigned.
            if (Element.FocusEnded == null || Element.FocusStarted == null)
            {
                return;
            }

            // The handler toggles IsFocusedOn on each event instead of reading the event's focus
            // state. For example, the first event with the flag false calls FocusStarted and sets
            // it true; the next one calls FocusEnded and sets it false.
            if (Element.IsFocusedOn)
            {
                Element.FocusEnded();
                Element.IsFocusedOn = false;
            }
            else
            {
                Element.FocusStarted();
                Element.IsFocusedOn = true;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Only the listed properties are mapped; any other change is left to the base
            // renderer.
            if (e.PropertyName == Entry.PlaceholderProperty.PropertyName)
            {
                SetHintText();
            }
            else if (e.PropertyName == Entry.TextColorProperty.PropertyName)
            {
                SetTextColor();
            }
            else if (e.PropertyName == VisualElement.BackgroundColorProperty.PropertyName)
            {
                SetBackgroundColor();
            }
            else if (e.PropertyName == Entry.IsPasswordProperty.PropertyName)
            {
                SetIsPassword();
            }
            else if (e.PropertyName == Entry.TextProperty.PropertyName)
            {
                SetText();
            }
            else if (e.PropertyName == Entry.PlaceholderColorProperty.PropertyName)
            {
                SetHintColor();
            }
            else if (e.PropertyName == InputView.KeyboardProperty.PropertyName)
            {
                SetKeyboard();
            }
        }

        private void ElementOnHideKeyboard(object sender, EventArgs eventArgs)
        {
            InputMethodManager inputMethodManager = Android.App.Application.Context.GetSystemService(Context.InputMethodService) as InputMethodManager;
            if (inputMethodManager != null)
            {
                inputMethodManager.HideSoftInputFromWindow(Control.EditText.WindowToken, 0);
            }
        }

        private void SetIsPassword()
        {
            if (Element.IsPassword)
            {
                // The password variation is set together with the text class flag; the
                // transformation method masks the characters.
                Control.EditText.InputType = AText.InputTypes.ClassText | AText.InputTypes.TextVariationPassword;
                Control.EditText.TransformationMethod = PasswordTransformationMethod.Instance;
            }
            else
            {
                // Leaving password mode resets TransformationMethod, so a field that was a
                // password is no longer masked.
                Control.EditText.InputType = AText.InputTypes.ClassText;
                Control.EditText.TransformationMethod = null;
            }
        }

        private void SetBackgroundColor()
        {
            Control.SetBackgroundColor(Element.BackgroundColor.ToAndroid());
        }

        private void SetHintText()
        {
            Control.Hint = Element.Placeholder;
        }

        private void SetHintColor()
        {
            if (Element.PlaceholderColor == FormsColor.Default)
            {
                // The spare edit text's hint colors are a ColorStateList, so the theme's
                // state-dependent defaults are kept.
                Control.EditText.SetHintTextColor(defaultEditTextForValues.HintTextColors);
            }
            else
            {
                Control.EditText.SetHintTextColor(Element.PlaceholderColor.ToAndroid());
            }
        }

        private void SetTextColor()
        {
            if (Element.TextColor == FormsColor.Default)
            {
                Control.EditText.SetTextColor(defaultEditTextForValues.TextColors);
            }
            else
            {
                Control.EditText.SetTextColor(Element.TextColor.ToAndroid());
            }
        }

        private void SetKeyboard()
        {
            // Setting the keyboard overwrites InputType, so the password input type is applied
            // again afterwards when the field is a password.
            Control.EditText.InputType = Element.Keyboard.ToNative();
            if (Element.IsPassword)
            {
                SetIsPassword();
            }
        }

        protected override TextInputLayout CreateNativeControl()
        {
            var inflater = LayoutInflater.From(Context);
            // The layout is inflated without a parent and must contain a view with id
            // textInputEdit; if it does not, FindViewById returns null and the AutomationId
            // assignment below throws.
            var textInputLayout = inflater.Inflate(Resource.Layout.text_input_layout, null) as TextInputLayout;

            var editTextView = textInputLayout.FindViewById(Resource.Id.textInputEdit);

            if(!string.IsNullOrWhiteSpace(Element.AutomationId))
            {
                // The AutomationId is exposed as the inner edit text's content description.
                editTextView.ContentDescription = Element.AutomationId;
            }

            return textInputLayout;
        }

        //Event for when the text changes
        void EditTextOnTextChanged(object sender, AText.TextChangedEventArgs args)
        {
            // The cursor position is read before Element.Text is assigned, and is restored
            // afterwards.
            var cursorPosition = Control.EditText.SelectionStart;

            if (preventTextLoop == false)
            {
                // When the change comes from SetText the element is not written again, which
                // breaks the element-to-control-to-element loop.
                Element.Text = args.Text.ToString();
            }

            if (Element != null && !string.IsNullOrWhiteSpace(Element.Text))
            {
                // The cursor is clamped to the element text length; for example, position 5 with
                // text "abc" gives 3. Empty or whitespace text sets no selection.
                var cursorNegator = cursorPosition > Element.Text.Length ? Element.Text.Length : cursorPosition;

                Control.EditText.SetSelection(cursorNegator);
            }
        }

        void SetText()
        {
            //Since we are setting the elements text here we need to stop the two control loop 
            preventTextLoop = true;

            // The comparison skips the assignment when the text already matches, as it does when
            // the property change was caused by typing, so the edit text is not reset.
            if (Control.EditText.Text != Element.Text)
            {
                Control.EditText.Text = Element.Text;
            }

            preventTextLoop = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Handlers are removed only when the native control and its edit text still exist.
            if (Control?.EditText != null)
            {
                Control.EditText.TextChanged -= EditTextOnTextChanged;
                Control.EditText.FocusChange -= EditTextFocusChange;
            }

            base.Dispose(disposing);
        }
    }
}
