/*
 * Converts a Xamarin.Forms keyboard to Android input type flags by comparing it with each built-in
 * keyboard in turn. Any keyboard equal to none of them gets plain text input.
 */
using Android.Text;
using Xamarin.Forms;

namespace Dordenor.Sdk.XF.Droid.Extensions
{
    public static class KeyboardExtensions
    {
        public static InputTypes ToNative(this Keyboard input)
        {
            if (input == Keyboard.Url)
                return InputTypes.TextVariationUri | InputTypes.ClassText;
            if (input == Keyboard.Email)
                return InputTypes.TextVariationEmailAddress | InputTypes.ClassText;
            // Numeric and telephone keyboards use their own input class, without ClassText.
            if (input == Keyboard.Numeric)
                return InputTypes.ClassNumber;
            if (input == Keyboard.Chat)
                return InputTypes.TextVariationShortMessage | InputTypes.ClassText;
            if (input == Keyboard.Telephone)
                return InputTypes.ClassPhone;
            // Unlike the plain-text fallback, the Text keyboard also turns off suggestions.
            if (input == Keyboard.Text)
                return InputTypes.TextFlagNoSuggestions | InputTypes.ClassText;
            return InputTypes.ClassText;
        }
    }
}
