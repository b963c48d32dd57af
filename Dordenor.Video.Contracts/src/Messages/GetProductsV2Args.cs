/*
 * Adds no members, so it carries exactly the fields of GetProductsArgs.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class GetProductsV2Args : GetProductsArgs
    {
    }
}
