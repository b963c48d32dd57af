using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Reply to saving a user's registration region.
    /// </summary>
    public class RegistrationRegionResponse : ServiceResponse
    {
    }
}
