/*
 * Internal login contract that takes credentials and returns the authentication outcome and token.
 */
namespace Dordenor.Belberel.User.Messages
{
    public interface IInternalAuthenticationService
    {
        InternalAuthenticationResponse Login(InternalAuthenticationArgs args);
    }
}
