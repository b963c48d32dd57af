/*
 * Optional filters that trim content results: category types, image roles, an image count limit
 * and an image sort order.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class ContentPostFilterArgs
    {
        public string[] CategoryTypes { get; set; }

        public string[] ImagesRoles { get; set; }

        public int? ImagesLimit { get; set; }

        public ImagesSortOrder? ImagesSortOrder { get; set; }
    }
}
