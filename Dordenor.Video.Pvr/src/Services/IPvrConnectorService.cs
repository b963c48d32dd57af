/*
 * Contract for a connector that processes or deletes one PVR asset, chosen by id.
 */
using Dordenor.Video.Pvr.Messages;

namespace Dordenor.Video.Pvr.Services;

public interface IPvrConnectorService
{
    PvrConnectorProcessResponse Process(PvrConnectorProcessArgs args);
    PvrConnectorDeleteResponse Delete(PvrConnectorDeleteArgs args);
}
