using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for requesting user rights
    /// </summary>
    public class GetUserRightsArgs : IUserArgs, IPlatformArgs
    {
        /// <summary>
        /// Unique generated identifier that identifies user, aquired by authetication request. Mandatory if authentication is required for this request
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Codename of specified platform, if not specified query is performed accross all platforms
        /// </summary>
        public string PlatformCodename { get; set; }
    }
}
