/*
 * Extra registration input for an existing user id: the user's data plus free-form string
 * key/value details.
 */
using Dordenor.Authentication.Contracts.Messages;
using System.Collections.Generic;

namespace Dordenor.Video.Contracts.Messages
{
    public class AdditionalRegisterArgs
    {
        public UserData UserData { get; set; }
        public int UserId { get; set; }
        public IDictionary<string, string> AdditionalInfo { get; set; }
    }
}
