using Android.Text;
using VellaTix.Sdk.Abstractions.Helpers;

namespace VellaTix.Sdk.Lib.Droid.Infrastructure
{
    public static class DroidKeyboardHelper
    {
        /// <summary>
        /// The native input type of a keyboard kind: text or digits, the secure kinds hiding what is
        /// typed.
        /// </summary>
        public static InputTypes GetKeyboardInfo(KeyboardType keyboardType)
        {
            switch (keyboardType)
            {
                case KeyboardType.NormalSecure:
                    return InputTypes.ClassText | InputTypes.TextVariationPassword;
                case KeyboardType.Numeric:
                    return InputTypes.ClassNumber;
                case KeyboardType.NumericSecure:
                    return InputTypes.ClassNumber | InputTypes.NumberVariationPassword;
                default:
                    return InputTypes.ClassText;
            }
        }
    }
}
