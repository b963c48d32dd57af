/*
 * Returns the id of the created PVR asset.
 */
using Dordenor.Common;

namespace Dordenor.Video.Pvr.Messages;
    
public class PvrCreateAssetResponse : ServiceResponse
{
    public int PvrAssetId { get; set; }
}
