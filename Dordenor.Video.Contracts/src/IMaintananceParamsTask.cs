/*
 * Maintenance task that can also run with named string parameters.
 */
using System.Collections.Generic;

namespace Dordenor.Video.Contracts
{
  public interface IMaintananceParamsTask
    : IMaintananceTask
  {
    void Run(Dictionary<string, string> parameters);
  }
}
