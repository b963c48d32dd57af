/*
 * Contract that takes one input string and returns its scrubbed string.
 */
namespace Dordenor.Sdk.Portable.Sentry.Logging
{
    public interface IScrubber
    {
        string Scrub(string input);
    }
}
