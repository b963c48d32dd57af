namespace Dordenor.Common.Contracts.Logging
{
    /// <summary>
    /// A named logger given by <see cref="ILoggerFactory"/>.
    /// </summary>
    public interface ILoggingService
    {
    }
}
