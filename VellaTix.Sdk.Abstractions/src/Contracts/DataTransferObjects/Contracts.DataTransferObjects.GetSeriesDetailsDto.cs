/*
 * Realm-persisted record of a series detail view: the series tile, its episode groups, and the
 * episode and season to preselect, stored once per Id.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using Realms;

[SuppressMessage("ReSharper", "MemberCanBeProtected.Global")]
public partial class GetSeriesDetailsDto : RealmObject
{
    [PrimaryKey]
    public string Id { get; set; }

    public SeriesTileDto Series { get; set; }

    /// <summary>
    /// Get-only, as Realm requires for list properties; callers add items to the returned list
    /// rather than assigning a new one.
    /// </summary>
    public IList<EpisodeGroupDto> EpisodeGroups { get; }

    public string EpisodeIdToPlay { get; set; }

    public string SelectedSeasonId { get; set; }
}
