/*
 * Holds the token of the session that logout should end.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class LogoutArgs
    {
        public string Token { get; set; }
    }
}
