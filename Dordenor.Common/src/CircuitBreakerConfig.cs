/*
 * Holds a policy key, the exceptions allowed before breaking, and the break duration.
 */
namespace Dordenor.Common
{
    using System;

    public class CircuitBreakerConfig
    {
        public string PolicyKey { get; set; }

        public int ExceptionsAllowedBeforeBreaking { get; set; }

        public TimeSpan DurationOfBreak { get; set; }
    }
}
