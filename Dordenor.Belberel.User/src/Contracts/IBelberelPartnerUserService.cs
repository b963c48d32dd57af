/*
 * Partner WCF contract keyed by a string uid that returns a user's products, the user's data, or
 * the result of a PIN check.
 */
using Dordenor.Belberel.User.Contracts.Messages;
using System.ServiceModel;

namespace Dordenor.Belberel.User.Contracts
{
    [ServiceContract(Namespace = Constants.PartnerServiceNamespace)]
    public interface IBelberelPartnerUserService
    {
        [OperationContract]
        PartnerUserProductsResponse GetUserProducts(string uid);

        [OperationContract]
        PartnerUserDataResponse GetUserData(string uid);

        /// <summary>
        /// Returns only the base partner response, so the outcome is carried by Success and the
        /// optional Code.
        /// </summary>
        [OperationContract]
        PartnerServiceResponse ValidateUserPinCode(string uid, string pin);
    }
}
