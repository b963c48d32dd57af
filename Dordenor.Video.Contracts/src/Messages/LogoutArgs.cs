/*
 * Carries only the token value of the session to log out.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class LogoutArgs
    {
        public string TokenValue { get; set; }
    }
}
