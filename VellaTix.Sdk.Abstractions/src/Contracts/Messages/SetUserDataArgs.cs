/*
 * Request data for updating a user's profile, usable as both platform and user arguments. Sex and
 * BirthDate are nullable, so either can be left null, and UserAttributes carries any further
 * values keyed by name.
 */
using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class SetUserDataArgs : IPlatformArgs, IUserArgs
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

        public Dictionary<string, object> UserAttributes { get; set; }
    }
}
