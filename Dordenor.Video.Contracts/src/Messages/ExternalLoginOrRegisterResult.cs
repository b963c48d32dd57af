using Dordenor.Authentication.Contracts.Messages;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class ExternalLoginOrRegisterResult : ExternalLoginResult
    {
        /// <summary>
        /// If external login is new-style, confirmation was required
        /// </summary>
        public bool IsConfirmationRequired { get; set; }

        /// <summary>
        /// Declares its own UserData, which hides ExternalLoginResult.UserData. Setting it through
        /// an ExternalLoginResult reference fills a different property.
        /// </summary>
        public bool IsNew { get; set; }

        /// <summary>
        /// User data (mandatory for later BuyOnline or BuySms request)
        /// </summary>
        public UserData UserData { get; set; }
    }
}
