/*
 * Configures live search with an on/off flag, a character-count threshold and a wait in
 * milliseconds.
 */
namespace Dordenor.Sdk.Abstractions.Services
{
    public interface ILiveSearchConfiguration
    {
        bool IsLiveSearchEnabled { get; }

        int LiveSearchAfterCharactersCount { get; }

        int LiveSearchWaitMilliseconds { get; }
    }
}
