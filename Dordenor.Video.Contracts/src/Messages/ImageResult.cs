namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Image metadata for a content item; the static helpers build the cache keys under which image
    /// lists are stored.
    /// </summary>
    public class ImageResult
    {
        public int Id { get; set; }
        public string Role { get; set; }
        public bool IsMain { get; set; }
        public string Url { get; set; }
        public string Name { get; set; }
        public string Source { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Copyright { get; set; }
        public int? Width { get; set; }
        public int? Height { get; set; }
        public string Type { get; set; }
        public string ExternalId { get; set; }

        /// <summary>
        /// Generuje klucz pod którym zapisywane są w ache'u wszystkie zdjęcia do scontent
        /// </summary>
        /// <param name="contentId">Id contentu</param>
        /// <returns>klucz zdjęcia</returns>
        public static string CacheKeyForContentId(int contentId)
        {
            // One key per content id, e.g. 42 gives
            // "ImageService.GetImagesForContents.ContentId.42"; changing the prefix orphans
            // existing cache entries.
            return string.Format("ImageService.GetImagesForContents.ContentId.{0}", contentId);
        }

        /// <summary>
        /// Generuje klucz pod którym zapisywane są w cache'u wszystkie zdjęcia zwracane przez metodę GetImagesForContents
        /// </summary>
        /// <param name="pageContentId">Id pagecontentu</param>
        /// <returns>klucz zdjęcia</returns>
        public static string CacheKeyForPageContentId(int pageContentId)
        {
            // Uses a different prefix from the content-id key, so the same number never collides
            // between the two image caches.
            return string.Format("CmsService.GetImagesForContents.PageContentId.{0}", pageContentId);
        }
    }
}
