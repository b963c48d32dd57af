/*
 * Holds one episode tile as a user sees it: watched flag, playback progress, duration, season and
 * episode numbers, image, publish window, texts and region restriction, plus the base tile fields
 * for identity, codename and fingerprint. All members are plain auto-properties with no logic of
 * their own. Only the base tile fields carry short JSON names; the rest serialize under their
 * property names.
 */
using System;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using Newtonsoft.Json;
using PropertyChanged;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    /// <summary>
    /// Preserve keeps every member from being stripped by the linker, so Realm and JSON can still
    /// reach them by reflection. As an EmbeddedObject it is stored inside a parent Realm object,
    /// not on its own. DoNotNotify keeps most properties out of change notification; the two
    /// getter-only collections are filled in place by Realm or the deserializer, not assigned.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class UserTileEpisodeDto : EmbeddedObject, IBaseTileDto, IUserTileEpisodeDto
    {
        /// <inheritdoc />
        [DoNotNotify]
        public bool IsWatched { get; set; }

        /// <inheritdoc />
        [DoNotNotify]
        public double? ProgressPercent { get; set; }

        /// <inheritdoc />
        [DoNotNotify]
        public int? ProgressSeconds { get; set; }

        /// <inheritdoc />
        [DoNotNotify]
        public int? DurationSeconds { get; set; }

        /// <inheritdoc />
        [DoNotNotify]
        public int? EpisodeNumber { get; set; }

        /// <inheritdoc />
        [DoNotNotify]
        public int? SeasonNumber { get; set; }

        /// <inheritdoc />
        [DoNotNotify]
        public TileImage Image { get; set; }

        /// <inheritdoc />
        [DoNotNotify]
        public DateTimeOffset PublishDate { get; set; }

        /// <inheritdoc />
        [DoNotNotify]
        public DateTimeOffset? EndPublishDate { get; set; }

        /// <inheritdoc />
        [DoNotNotify]
        public string Title { get; set; }

        /// <inheritdoc />
        [DoNotNotify]
        public string ShortDescription { get; set; }

        /// <inheritdoc />
        [DoNotNotify]
        public string Subtitle { get; set; }

        /// <inheritdoc />
        [DoNotNotify]
        public bool IsRegionRestrictionEnabled { get; set; }

        /// <inheritdoc />
        public IList<TileRegionRestriction> RegionRestrictions { get; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "bi")]
        [DoNotNotify]
        public string Id { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "bt")]
        [DoNotNotify]
        public string Type { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "boi")]
        [DoNotNotify]
        public int OriginEntityId { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "bc")]
        [DoNotNotify]
        public string Codename { get; set; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "btc")]
        public IDictionary<string, string> TranslatedCodenames { get; }

        /// <inheritdoc />
        [JsonProperty(PropertyName = "bfp")]
        [DoNotNotify]
        public string Fingerprint { get; set; }
    }
}
