/*
 * Logging levels from Off (1) to Trace (3); a default of 0 matches none.
 */
namespace VellaTix.Contracts.Messages
{
    public enum SentryLevelLogging
    {
        Off = 1,
        Warn = 2,
        Trace = 3
    }
}
