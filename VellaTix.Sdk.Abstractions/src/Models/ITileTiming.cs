using System;

namespace VellaTix.Sdk.Abstractions.Models
{
    /// <summary>
    /// Start and end of the asset, both in local time.
    /// </summary>
    public interface ITileTiming
    {
        /// <summary>
        /// Local time.
        /// </summary>
        DateTimeOffset Start { get; }
        /// <summary>
        /// Local time.
        /// </summary>
        DateTimeOffset Stop { get; }
    }
}
