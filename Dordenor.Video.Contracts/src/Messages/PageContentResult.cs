/*
 * Holds one page content version with its categories, image data and custom attributes. Title,
 * Lead and Text store raw values in private fields and return them through
 * TranslationHelper.Translate with the Translations dictionary, under keys matching the property
 * names. CacheId builds a cache key from the version id, the content flags as an integer and the
 * language.
 */
using System;
using System.Collections.Generic;
using Dordenor.ResourceStrings.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class PageContentResult
    {
        private string title;
        private string lead;
        private string text;

        public int ContentId { get; set; }
        public int VersionId { get; set; }
        public DateTimeOffset VersionDate { get; set; }
        public string Codename { get; set; }
        public string FriendlyName { get; set; }
        public string Title
        {
            get => TranslationHelper.Translate(Translations, "Title", title);
            set { title = value; }
        }
        public string Lead
        {
            get => TranslationHelper.Translate(Translations, "Lead", lead);
            set { lead = value; }
        }
        public string Text
        {
            get => TranslationHelper.Translate(Translations, "Text", text);
            set { text = value; }
        }
        public string ImageSource { get; set; }
        public string ImageName { get; set; }
        public string ImageUrl { get; set; }
        public bool IsActivePageContent { get; set; }
        public bool IsPublishedPageContentVersion { get; set; }
        public PageContentType PageContentType { get; set; }
        public IEnumerable<CategoryResult> Categories { get; set; }
        public Dictionary<string, object> CustomAttributes { get; set; }
        public DateTimeOffset? PublishDate { get; set; }
        public TranslationDictionary Translations { get; set; }

        /// <summary>
        /// Generuje id przechowywany w cache'u redisa, zawierający parametry dodatkowe
        /// </summary>
        public static string CacheId(int contentVersionId, ContentFlags contentFlags, string language)
        {
            // The flags are cast to int so that combined flags yield one number; for example,
            // version 12, flags value 3 and language pl give
            // CmsService.GetContentsData.ContentVersionId.12.ContentFlags.3.Language.pl.
            return $"CmsService.GetContentsData.ContentVersionId.{contentVersionId}.ContentFlags.{(int)contentFlags}.Language.{language}";
        }
    }
}
