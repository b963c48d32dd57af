/*
 * Holds a login, password and extra key-value pairs, set once in the constructor; the properties
 * are read-only afterwards.
 */
using System.Collections.Generic;

namespace Belberel.Social.Abstractions.Data
{
    public class AuthenticationData
    {
        public AuthenticationData(
                string login,
                string password,
                IDictionary<string, string> additionalData)
        {
            Login = login;
            Password = password;
            AdditionalData = additionalData;
        }

        public string Login { get; }

        public string Password { get; }

        public IDictionary<string, string> AdditionalData { get; }

        /// <summary>
        /// A null dictionary counts as empty because null?.Count gives null, and null &gt; 0 is
        /// false.
        /// </summary>
        public bool HasData => !string.IsNullOrWhiteSpace(Login) || !string.IsNullOrWhiteSpace(Password) ||
                               AdditionalData?.Count > 0;
    }
}
