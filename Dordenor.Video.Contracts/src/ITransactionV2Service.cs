/*
 * A second products query with its own V2 args and result types.
 */
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts
{
  public interface ITransactionV2Service
  {
    GetProductsV2Result GetProductsV2(GetProductsV2Args args);
  }
}
