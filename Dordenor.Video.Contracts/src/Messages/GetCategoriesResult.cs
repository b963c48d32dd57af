/*
 * Result returning a sequence of CategoryResult entries on top of ServiceResultBase.
 */
using System.Collections.Generic;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetCategoriesResult : ServiceResultBase
    {
        public IEnumerable<CategoryResult> Categories { get; set; }
    }
}
