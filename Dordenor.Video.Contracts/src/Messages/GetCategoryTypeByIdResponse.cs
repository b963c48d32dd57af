/*
 * Response wrapping a single CategoryTypeResult found by id.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetCategoryTypeByIdResponse: ServiceResponse
    {
        public CategoryTypeResult CategoryTypeResult { get; set; }
    }
}
