/*
 * Maps an authentication field's data type to the matching Xamarin.Forms keyboard: email, numeric
 * or plain text.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using Xamarin.Forms;
using static VellaTix.Sdk.Abstractions.Contracts.Messages.AuthenticationConfig;

namespace VellaTix.Sdk.XF.Utils
{
    public static class KeyboardUtil
    {
        private static readonly Dictionary<DataType, Keyboard> keyboardStyle = new()
        {
            { DataType.Email, Keyboard.Email},
            { DataType.Integer, Keyboard.Numeric},
            { DataType.String, Keyboard.Text},
        };

        public static Keyboard GetKeyboardStyle(DataType setting)
        {
            // Indexing throws KeyNotFoundException for any DataType not in the table, since only
            // Email, Integer and String are mapped.
            return keyboardStyle[setting];
        }
    }
}
