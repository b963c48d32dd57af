/*
 * Contract that takes one input string and returns its filtered string.
 */
namespace Dordenor.Sdk.Portable.Sentry.Logging
{
    public interface IFilter
    {
        string Filter(string input);
    }
}
