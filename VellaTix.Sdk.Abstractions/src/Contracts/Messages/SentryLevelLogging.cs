/*
 * Sentry logging level, numbered from Off 1 to Trace 3.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum SentryLevelLogging
    {
        Off = 1,
        Warn,
        Trace
    }
}
