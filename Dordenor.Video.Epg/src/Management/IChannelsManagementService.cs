/*
 * WCF contract with one channel add-or-update operation, published under an explicit namespace
 * instead of the default.
 */
namespace Dordenor.Video.Epg.Management
{
    using System.ServiceModel;

    [ServiceContract(Namespace = "http://vendor.example/Dordenor.Video.Epg.Contracts.Management")]
    public interface IChannelsManagementService
    {
        [OperationContract]
        AddOrUpdateChannelResponse AddOrUpdateChannel(AddOrUpdateChannelArgs args);
    }
}
