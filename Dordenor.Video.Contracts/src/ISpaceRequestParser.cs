/*
 * Turns a dictionary of request parameters into space data.
 */
using System.Collections.Generic;
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts
{
  public interface ISpaceRequestParser
  {
    GetSpaceDataResponse GetSpaceData(Dictionary<string, string> requestParameters);
  }
}
