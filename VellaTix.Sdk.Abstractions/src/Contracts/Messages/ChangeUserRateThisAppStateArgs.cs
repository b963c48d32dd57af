/*
 * Sets a new rate-this-app state for the user identified by Token.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class ChangeUserRateThisAppStateArgs : IUserArgs
    {
        public string Token { get; set; }
        public UserRateThisAppState NewUserRateThisAppState { get; set; }
    }
}
