/*
 * Read-only live search settings: an enable flag, a character threshold and a wait in
 * milliseconds.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    public interface ILiveSearchConfiguration
    {
        bool IsLiveSearchEnabled { get; }
        int LiveSearchAfterCharactersCount { get; }
        int LiveSearchWaitMilliseconds { get; }
    }
}
