/*
 * Reply to the channel add-or-update call; adds nothing beyond ServiceResponse.
 */
namespace Dordenor.Video.Epg.Management
{
    using Dordenor.Common;

    public class AddOrUpdateChannelResponse: ServiceResponse
    {
    }
}
