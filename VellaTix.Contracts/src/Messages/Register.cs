/*
 * Sign-up request and result. The args carry credentials, platform and IP, agreement choices keyed
 * by string, optional personal data and free-form extra info. The response says whether activation
 * is still needed, returns the password policy config and result, and has a nullable token expiry
 * and user id.
 */
using Dordenor.Common;
using Dordenor.ResourceStrings.Contracts;
using Dordenor.Video.Contracts;
using Dordenor.Video.Contracts.Messages;
using System;
using System.Collections.Generic;

namespace VellaTix.Contracts.Messages
{
    public class RegisterArgs : IPlatformArgs
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public string PlatformCodename { get; set; }
        public string Ip { get; set; }
        public Dictionary<string, bool> Agreements { get; set; }
        /// <summary>
        /// Nullable, like BirthDate, so a registration can leave these out.
        /// </summary>
        public UserSex? Sex { get; set; }
        public DateTimeOffset? BirthDate { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string TelephoneNumber { get; set; }
        public IDictionary<string, string> AdditionalInfo { get; set; }
    }

    public class RegisterResponse : ServiceResponse
    {
        public bool ActivationRequired { get; set; }
        public PasswordPolicyConfig PolicyConfig { get; set; }
        public PasswordPolicyConfig PolicyResult { get; set; }
        public string TokenValue { get; set; }
        public DateTimeOffset? TokenExpirationTime { get; set; }
        public int AuthorizationExpirationTimeInMinutes { get; set; }
        public int? UserId { get; set; }
    }
}
