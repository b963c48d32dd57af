/*
 * Returns the connector name looked up for an asset id.
 */
using Dordenor.Common;
using Newtonsoft.Json;

namespace Dordenor.Video.Pvr.Messages;

public class GetConnectorNameForAssetResponse : ServiceResponse
{
    public string ConnectorName { get; set; }
}
