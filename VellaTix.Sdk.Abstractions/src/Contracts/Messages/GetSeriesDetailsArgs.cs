/*
 * Request and response for one series' details, plus the episode group model that Realm also
 * stores locally. The args identify the series by Id or Codename and carry platform and token
 * through the shared interfaces. The response bundles the series tile, its episode groups, one
 * episode to play and the selected season id.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetSeriesDetailsArgs : IPlatformArgs, IUserArgs
    {
        public string PlatformCodename { get; set; }
        public string Id { get; set; }
        public string Codename { get; set; }
        public string Token { get; set; }
    }

    public class GetSeriesDetailsResponse : ServiceResponse
    {
        public SeriesTileDto Series { get; set; }
        public List<EpisodeGroupDto> EpisodeGroups { get; set; }
        public UserTileEpisodeDto EpisodeToPlay { get; set; }
        public string SelectedSeasonId { get; set; }
    }

    /// <summary>
    /// As an EmbeddedObject it exists only inside a parent Realm object. Preserve(AllMembers =
    /// true) keeps its members from being stripped by the linker even when nothing references them
    /// directly.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class EpisodeGroupDto : EmbeddedObject
    {
        /// <summary>
        /// DoNotNotify keeps this property out of the generated change notifications; the same
        /// holds for every member here except Episodes.
        /// </summary>
        [PreserveAttribute]
        [PropertyChanged.DoNotNotify]
        public string Title { get; set; }
        /// <summary>
        /// Getter-only, as Realm requires for list properties. Realm supplies the list, so callers
        /// add to it or clear it rather than assign a new one.
        /// </summary>
        [PreserveAttribute]
        public IList<UserTileEpisodeDto> Episodes { get; }
        [PreserveAttribute]
        [PropertyChanged.DoNotNotify]
        public bool IsSelected { get; set; }
        /// <summary>
        /// Determines whether group is compiled by seasons or episodes
        /// </summary>
        [PreserveAttribute]
        [PropertyChanged.DoNotNotify]
        public bool IsSeason { get; set; }
        /// <summary>
        /// SeasonNumber, FirstEpisodeNumber and LastEpisodeNumber are nullable, so any of them can
        /// be left unset.
        /// </summary>
        [PreserveAttribute]
        [PropertyChanged.DoNotNotify]
        public int? SeasonNumber { get; set; }
        [PreserveAttribute]
        [PropertyChanged.DoNotNotify]
        public int? FirstEpisodeNumber { get; set; }
        [PreserveAttribute]
        [PropertyChanged.DoNotNotify]
        public int? LastEpisodeNumber { get; set; }
    }
}
