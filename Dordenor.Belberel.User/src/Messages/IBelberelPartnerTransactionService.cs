/*
 * Partner WCF contract for sending a user's product set by uid together with a product version
 * number.
 */
using Dordenor.Belberel.User.Contracts;
using System.ServiceModel;

namespace Dordenor.Belberel.User.Messages
{
    [ServiceContract(Namespace = Constants.PartnerServiceNamespace)]
    public interface IBelberelPartnerTransactionService
    {
        [OperationContract]
        SetUserProductsResponse SetUserProducts(string uid, long userProductVersion, PartnerUserProduct[] products);
    }
}
