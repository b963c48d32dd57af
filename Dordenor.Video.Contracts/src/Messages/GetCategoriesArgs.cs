using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Parameters, that can be used for getting list of categories
    /// </summary>
    public class GetCategoriesArgs : IPlatformArgs
    {
        /// <summary>
        /// If specified, only categories belonging to this categoryType are returned
        /// </summary>
        public string CategoryTypeCodename { get; set; }

        public string PlatformCodename { get; set; }

        public string Language { get; set; }

        public CategoryFlags CategoryFlags { get; set; }
    }
}
