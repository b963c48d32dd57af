/*
 * Names by id the PVR asset that a connector should process.
 */
namespace Dordenor.Video.Pvr.Messages;
     
public class PvrConnectorProcessArgs
{
    public int PvrAssetId { get; set; }
}
