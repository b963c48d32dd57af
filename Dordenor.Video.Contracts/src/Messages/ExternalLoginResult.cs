using Dordenor.Authentication.Contracts.Messages;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class ExternalLoginResult : LocalLoginResult
    {
        /// <summary>
        /// User data (mandatory for later BuyOnline or BuySms request)
        /// </summary>
        public UserData UserData { get; set; }
    }
}
