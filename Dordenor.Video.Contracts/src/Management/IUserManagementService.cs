/*
 * WCF contract that sets partner user data; its namespace is the PartnerServiceNamespace constant
 * rather than a literal.
 */
using System.ServiceModel;
using Dordenor.Video.Contracts.Management;

namespace Dordenor.Video.Contracts.Management
{
  [ServiceContract(Namespace = VideoManagementContractsConstants.PartnerServiceNamespace)]
  public interface IUserManagementService
  {
    [OperationContract]
    SetUserDataResponse SetUserData(SetUserDataArgs userDataArgs);
  }
}
