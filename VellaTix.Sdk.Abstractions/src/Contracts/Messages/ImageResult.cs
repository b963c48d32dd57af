using System;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Image result
    /// </summary>
    public class ImageResult : EmbeddedObject
    {
        /// <summary>
        /// Image result for content id
        /// </summary>
        public static string CacheKeyForContentId(int contentId) =>
            $"ImageService.GetImagesForContents.ContentId.{contentId}";

        /// <summary>
        /// Image result for page content id
        /// </summary>
        public static string CacheKeyForPageContentId(int pageContentId) =>
            $"CmsService.GetImagesForContents.PageContentId.{pageContentId}";

        /// <summary>
        /// Image id
        /// </summary>
        [PreserveAttribute]
        public int Id { get; set; }

        /// <summary>
        /// Image role "cover" or "list"
        /// </summary>
        [PreserveAttribute]
        public string Role { get; set; }

        /// <summary>
        /// Is main image of the content or not
        /// </summary>
        [PreserveAttribute]
        public bool IsMain { get; set; }

        /// <summary>
        /// Image URL with file extension
        /// </summary>
        [PreserveAttribute]
        public string Url { get; set; }

        /// <summary>
        /// Image name
        /// </summary>
        [PreserveAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Image source
        /// </summary>
        [PreserveAttribute]
        public string Source { get; set; }

        /// <summary>
        /// Image title
        /// </summary>
        [PreserveAttribute]
        public string Title { get; set; }

        /// <summary>
        /// Image description
        /// </summary>
        [PreserveAttribute]
        public string Description { get; set; }

        /// <summary>
        /// Image copyright
        /// </summary>
        [PreserveAttribute]
        public string Copyright { get; set; }

        /// <summary>
        /// Image width
        /// </summary>
        [PreserveAttribute]
        public int? Width { get; set; }

        /// <summary>
        /// Image height
        /// </summary>
        [PreserveAttribute]
        public int? Height { get; set; }

        /// <summary>
        /// Image type, listimage, coverimage, cover
        /// </summary>
        [PreserveAttribute]
        public string Type { get; set; }

        /// <summary>
        /// Image external id
        /// </summary>
        [PreserveAttribute]
        public string ExternalId { get; set; }
    }
}
