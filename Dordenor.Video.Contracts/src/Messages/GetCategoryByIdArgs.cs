/*
 * Request for one category by a required numeric id on a platform.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetCategoryByIdArgs : IPlatformArgs
    {
        public int CategoryId { get; set; }

        public string PlatformCodename { get; set; }
    }
}
