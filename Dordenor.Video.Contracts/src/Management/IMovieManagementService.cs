/*
 * WCF contract with a single operation that adds a movie or updates it, under the management
 * namespace.
 */
using System.ServiceModel;
using Dordenor.Video.Contracts.Management;

namespace Dordenor.Video.Contracts.Management
{
  [ServiceContract(Namespace = "http://vod-platform.example/Dordenor.Video.Contracts.Management")]
  public interface IMovieManagementService
  {
    [OperationContract]
    AddOrUpdateMovieResponse AddOrUpdateMovie(AddOrUpdateMovieArgs args);
  }
}
