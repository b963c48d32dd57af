/*
 * Result wrapping a single CategoryResult on top of ServiceResultBase.
 */
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetCategoryResult : ServiceResultBase
    {
        public CategoryResult Category { get; set; }
    }
}
