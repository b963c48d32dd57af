/*
 * Holds the settings for three credential inputs: a login field, a password field and one custom
 * field. The login and custom fields each carry a label, an on/off switch, a validation pattern
 * and a DataType. The password field has only a label and a switch.
 */
using Dordenor.Common;
using Dordenor.ResourceStrings.Contracts;

namespace VellaTix.Contracts.Configurations
{
    public  class AuthenticationConfig
    {
        public LoginOptions LoginOption { get; set; }
        public PasswordOptions PasswordOption { get; set; }
        public CustomOptions CustomOption { get; set; }

        public class LoginOptions
        {
            public string LoginText { get; set; }
            public bool LoginEnabled { get; set; }
            public string ValidationRegex { get; set; }
            public DataType DataType { get; set; }
        }

        public class PasswordOptions
        {
            public string PasswordText { get; set; }
            public bool PasswordEnabled { get; set; }
        }

        public class CustomOptions
        {
            public string CustomText { get; set; }
            public bool CustomEnabled { get; set; }
            public string ValidationRegex { get; set; }
            public DataType DataType { get; set; }
        }
        /// <summary>
        /// The numbers are set explicitly, so a value stored or sent as a number keeps its meaning
        /// if members are reordered.
        /// </summary>
        public enum DataType
        {
            String = 0,
            Email = 1,
            Integer = 2,
        }
    }
}
