using Android.Text;
using Dordenor.Sdk.Abstractions.Helpers;

namespace Dordenor.Sdk.Lib.Droid.Infrastructure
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

        /// <summary>
        /// The same for the VellaTix keyboard kinds, which have the same numbers.
        /// </summary>
        public static InputTypes GetKeyboardInfo(VellaTix.Sdk.Abstractions.Helpers.KeyboardType keyboardType)
        {
            return GetKeyboardInfo((KeyboardType)keyboardType);
        }
    }
}
