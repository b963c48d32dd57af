/*
 * Partner WCF contract in the shared partner namespace that sends a user's IP ranges, keyed by
 * external id, and returns a SetUserIpRangesResponse.
 */
using Dordenor.IpRestriction.Contract.Messages;
using Dordenor.Belberel.User.Contracts;
using System.ServiceModel;

namespace Dordenor.Belberel.User.Messages
{
    [ServiceContract(Namespace = Constants.PartnerServiceNamespace)]
    public interface IBelberelPartnerIpRangeService
    {
        [OperationContract]
        SetUserIpRangesResponse SetUserIpRanges(string externalId, PartnerUserIpRange[] userIpRanges);
    }
}
