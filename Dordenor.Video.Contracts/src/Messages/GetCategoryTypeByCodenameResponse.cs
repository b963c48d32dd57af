/*
 * Response wrapping a single CategoryTypeResult found by codename.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetCategoryTypeByCodenameResponse: ServiceResponse
    {
        public CategoryTypeResult CategoryTypeResult { get; set; }
    }
}
