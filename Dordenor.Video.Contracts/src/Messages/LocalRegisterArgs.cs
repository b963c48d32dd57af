/*
 * Collects the data for a local registration: login, email, personal details, client IP, password,
 * platform, authentication method and region codenames, phone number and extra key-value data,
 * exposed through IPlatformArgs and IRegionArgs.
 */
using System;
using System.Collections.Generic;
using Dordenor.Authentication.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class LocalRegisterArgs : IPlatformArgs, IRegionArgs
    {
        public string Login { get; set; }
        public string Email{ get; set; }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// Sex and BirthDate are nullable, so a registration can leave both unset.
        /// </summary>
        public UserSex? Sex { get; set; }
        public DateTimeOffset? BirthDate { get; set; }
        public string DisplayName { get; set; }

        public string Ip { get; set; }

        public string Password { get; set; }

        public string PlatformCodename { get; set; }
        public string AuthenticationMethodCodename { get; set; }

        public string RegionCodename { get; set; }
        public string TelephoneNumber { get; set; }

        public IDictionary<string, string> AdditionalInfo { get; set; }
    }
}
