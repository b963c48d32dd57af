/*
 * Describes a recommendation algorithm by its display name and the metadata of its configurable
 * parameters.
 */
using System.Collections.Generic;
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts
{
  public interface IBaseRecommendationAlgorithm
  {
    string GetDisplayName();

    List<AlgorithmParameterMetadata> GetParameterMetadata();
  }
}
