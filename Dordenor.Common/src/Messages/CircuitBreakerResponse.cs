/*
 * Adds nothing to ServiceResponse, so circuit-breaker outcomes travel only in the inherited
 * Result.
 */
namespace Dordenor.Common.Messages
{
    using Dordenor.Common;

    public class CircuitBreakerResponse : ServiceResponse
    {
    }
}
