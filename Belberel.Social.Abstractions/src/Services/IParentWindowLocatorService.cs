/*
 * Contract that returns the current parent window, typed as object and leaving its concrete type
 * to implementations.
 */
namespace Belberel.Social.Abstractions.Services
{
    public interface IParentWindowLocatorService
    {
        object GetCurrentParentWindow();
    }
}
