/*
 * Result of an external registration: user data, a flag telling whether the user is new, and the
 * numeric user id.
 */
using Dordenor.Authentication.Contracts.Messages;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class ExternalRegisterResult : ServiceResultBase
    {
        /// <summary>
        /// User data
        /// </summary>
        public UserData UserData { get; set; }

        public bool IsNew { get; set; }

        public int UserId { get; set; }
    }
}
