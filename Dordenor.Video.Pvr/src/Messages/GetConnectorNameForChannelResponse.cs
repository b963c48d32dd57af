/*
 * Returns the connector name looked up for a channel id.
 */
using Dordenor.Common;
using Newtonsoft.Json;

namespace Dordenor.Video.Pvr.Messages;

public class GetConnectorNameForChannelResponse : ServiceResponse
{
    public string ConnectorName { get; set; }
}
