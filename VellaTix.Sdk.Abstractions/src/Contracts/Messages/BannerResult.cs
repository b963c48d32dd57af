/*
 * Carries one banner as returned by the service: texts, image and link URLs, the codenames of what
 * it points to, and an optional publish window. Title, Text, ButtonText and ButtonUrl keep the
 * value they were set to in a private field. Every read passes that value through
 * TranslationHelper with Translations, so a read may return a different string from the one that
 * was set.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class BannerResult
    {
        private string title;
        private string text;
        private string buttonText;
        private string buttonUrl;

        public int Id { get; set; }
        public string Name { get; set; }
        public string Codename { get; set; }

        public string Title
        {
            // The property name is passed as the translation key, so renaming Title, or any of the
            // other three, changes which entry is looked up.
            get => TranslationHelper.Translate(this.Translations, nameof(Title), this.title);
            set => this.title = value;
        }
        public string Text
        {
            get => TranslationHelper.Translate(this.Translations, nameof(Text), this.text);
            set => this.text = value;
        }
        public string ImageUrl { get; set; }
        public string LinkUrl { get; set; }
        public bool ButtonEnabled { get; set; }
        public bool DisableText { get; set; }
        public string ButtonText
        {
            get => TranslationHelper.Translate(this.Translations, nameof(ButtonText), this.buttonText);
            set => this.buttonText = value;
        }
        public string ButtonUrl
        {
            get => TranslationHelper.Translate(this.Translations, nameof(ButtonUrl), this.buttonUrl);
            set => this.buttonUrl = value;
        }
        public string ProductCodename { get; set; }
        public string CategoryCodename { get; set; }
        public string PageCodename { get; set; }
        public string CmsCodename { get; set; }
        public string PersonCodename { get; set; }
        public string CategoryTypeCodename { get; set; }
        public DateTimeOffset? StartPublishDate { get; set; }
        public DateTimeOffset? EndPublishDate { get; set; }

        /// <summary>
        /// With TypeNameHandling.All, Newtonsoft writes and reads a $type entry for Content, so the
        /// concrete ContentResult subclass survives a round trip.
        /// </summary>
        [JsonProperty(TypeNameHandling = TypeNameHandling.All)]
        public ContentResult Content { get; set; }
        public Dictionary<string, object> CustomAttributes { get; set; }
        public TranslationDictionary Translations { get; set; }

        /// <summary>
        /// CustomAttributes always starts as an empty dictionary, while Translations is left unset.
        /// </summary>
        public BannerResult()
        {
            CustomAttributes = new Dictionary<string, object>();
        }
    }
}
