/*
 * Returns a logging service for the given logger name.
 */
namespace Dordenor.Common.Contracts.Logging
{
    public interface ILoggerFactory
    {
        ILoggingService GetLogger(string loggerName);
    }
}
