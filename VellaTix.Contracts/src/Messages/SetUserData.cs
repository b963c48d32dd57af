/*
 * Profile update request and result. The args give the platform and token plus email, names,
 * display name, nullable sex and birth date, phone, and free-form attributes. The response says
 * whether the change needs confirmation.
 */
using Dordenor.Common;
using Dordenor.Video.Contracts;
using Dordenor.Video.Contracts.Messages;
using System;
using System.Collections.Generic;

namespace VellaTix.Contracts.Messages
{
    public class SetUserDataArgs : IPlatformArgs, Dordenor.Video.Contracts.IUserArgs
    {
        public string PlatformCodename { get; set; }
        public string Token { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayName { get; set; }
        public UserSex? Sex { get; set; }
        public DateTimeOffset? BirthDate { get; set; }
        public string TelephoneNumber { get; set; }
        /// <summary>
        /// Values are typed object, so each attribute can hold any kind of value.
        /// </summary>
        public Dictionary<string, object> UserAttributes { get; set; }
    }

    public class SetUserDataResponse : ServiceResponse
    {
        public bool ConfirmationRequired { get; set; }
    }

}
