/*
 * Names by id the PVR asset that a connector should delete.
 */
namespace Dordenor.Video.Pvr.Messages;

public class PvrConnectorDeleteArgs
{
    public int PvrAssetId { get; set; }
}
