/*
 * A request that records a new rate-this-app state for the user whose token it carries.
 */
using Dordenor.Video.Contracts;
using Dordenor.Video.Contracts.Messages;

namespace VellaTix.Contracts.Messages
{
    public class ChangeUserRateThisAppStateArgs : IUserArgs
    {
        public string Token { get; set; }
        public UserRateThisAppState NewUserRateThisAppState { get; set; }
    }
}
