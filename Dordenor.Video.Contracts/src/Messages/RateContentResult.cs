using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Reply to rating a content.
    /// </summary>
    public class RateContentResult : ServiceResponse
    {
    }
}
