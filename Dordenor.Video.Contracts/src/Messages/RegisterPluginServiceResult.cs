using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Outcome of validating or handling the extra registration fields.
    /// </summary>
    public class RegisterPluginServiceResult : ServiceResultBase
    {
    }
}
