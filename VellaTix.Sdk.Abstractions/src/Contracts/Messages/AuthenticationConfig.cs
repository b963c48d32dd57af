/*
 * Describes how a login screen is set up. It has three optional parts: a login field, a password
 * field and a custom field. Each part has its own label text and enabled flag. The login and
 * custom fields also carry a validation regex and a DataType that says what kind of value they
 * expect.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class AuthenticationConfig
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

        public enum DataType
        {
            String,
            Email,
            Integer
        }
    }
}
