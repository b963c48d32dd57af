using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Results for request user data
    /// </summary>
    public class GetUserDataResult : ServiceResultBase
    {
        /// <summary>
        /// User details
        /// </summary>
        public UserDataResult UserData { get; set; }
    }
}
