namespace Dordenor.Common
{
    using System;

    /// <summary>
    /// Represents external clock that returns time. Can be used as abstraction layer
    /// for <see cref="DateTime.Now"/> and <see cref="DateTimeOffset.Now"/> in order to allow
    /// unit testing.
    /// </summary>
    public interface IClock
    {
        /// <summary>
        /// Gets <see cref="DateTime.Now" /> equivalent.
        /// </summary>
        DateTime DateTimeNow { get; }

        /// <summary>
        /// Gets <see cref="DateTimeOffset.Now" /> equivalent.
        /// </summary>
        DateTimeOffset DateTimeOffsetNow { get; }
    }
}
