/*
 * Connector processing result that tells whether the asset status changed; the file also declares
 * the catch-up-to-VOD and PVR asset status enums.
 */
using Dordenor.Common;

namespace Dordenor.Video.Pvr.Messages;
    
public class PvrConnectorProcessResponse : ServiceResponse
{
    public bool IsStatusChanged { get; set; }
}

public enum Catchup2VodStatus
{
    New,
    Pending,
    Ready,
    Failed,
}

public enum PvrAssetStatus
{
    New,
    Pending,
    Ready,
    Failed,
}
