/*
 * Adds no members, so it carries exactly the fields of GetProductsResult.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class GetProductsV2Result : GetProductsResult
    {

    }
}
