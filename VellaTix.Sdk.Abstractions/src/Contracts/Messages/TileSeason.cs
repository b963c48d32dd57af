using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using Realms;
using Newtonsoft.Json;
using PropertyChanged;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Realm embedded object, so it lives only inside its parent record. Most fields carry
    /// DoNotNotify, so setting them raises no change notification.
    /// </summary>
    public class TileSeason : EmbeddedObject, IBaseTileDto
    {
        /// <summary>Pełna nazwa (widoczna dla użytkownika)</summary>
        [JsonProperty("bi")]
        [DoNotNotify]
        public string Id { get; set; }

        /// <summary>
        /// Nazwa filmu (wyświetlana użytkownikowi). Tłumaczona
        /// </summary>
        [DoNotNotify]
        public string Title { get; set; }

        /// <summary>
        /// Numer serii (sezonu). Jeżeli wyświetlany jest sezon/numer to używać tej wartości.
        /// 0 - dla seriali bez sezonów, np. Love Island.
        /// </summary>
        [DoNotNotify]
        public int SeasonNumber { get; set; }

        /// <summary>Typ tytułu MOVIE/SERIES/SEASON/EPISODE</summary>
        [JsonProperty("bt")]
        [DoNotNotify]
        public string Type { get; set; }

        /// <summary>Identyfikator filmu, odcinka lub serii z tabeli MEDIA_CONTENT, na podstawie którego zostało stworzone kafelkow projekcji. Zawsze liczba większa od zera.</summary>
        [JsonProperty("boi")]
        [DoNotNotify]
        public int OriginEntityId { get; set; }

        /// <summary>Nazwa znacznika służąca do uzyskania actiona ogólnego lub związanego z grupą, ew. nazwa atrybutu jako unikalny identyfikator w obrębie akcji</summary>
        [JsonProperty("bc")]
        [DoNotNotify]
        public string Codename { get; set; }

        /// <summary>Kody tłumaczeń codename</summary>
        [JsonProperty("btc")]
        public IDictionary<string, string> TranslatedCodenames { get; }

        /// <summary>Fingerprint - suma hashy dzieci</summary>
        [JsonProperty("bfp")]
        [DoNotNotify]
        public string Fingerprint { get; set; }
    }
}
