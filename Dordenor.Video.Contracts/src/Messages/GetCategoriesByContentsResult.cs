/*
 * Groups categories under string keys in an ILookup, whose indexer yields an empty sequence for an
 * absent key.
 */
using System.Linq;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetCategoriesByContentsResult : ServiceResultBase
    {
        public ILookup<string, CategoryResult> ContentsCategories { get; set; }
    }
}
