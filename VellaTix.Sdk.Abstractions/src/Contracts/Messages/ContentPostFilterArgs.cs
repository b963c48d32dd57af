/*
 * Post-filters content by category types and image roles, with optional image limit and sort.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class ContentPostFilterArgs
    {
        public string[] CategoryTypes { get; set; }
        public string[] ImagesRoles { get; set; }
        public int? ImagesLimit { get; set; }
        public ImagesSortOrder? ImagesSortOrder { get; set; }
    }
}
