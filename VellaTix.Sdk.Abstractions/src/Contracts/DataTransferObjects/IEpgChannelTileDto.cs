/*
 * EPG channel tile contract combining blackout, image and publication data with ordering,
 * timeshift and analytics fields. It inherits IBlackoutedDto and ITileImagesDto and redeclares
 * their members with new and the same types, so one implicit property can serve every interface
 * view.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using System;
using System.Collections.Generic;
using System.IO.Pipes;

namespace VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects
{
    public interface IEpgChannelTileDto : IBlackoutedDto, ITileImagesDto
    {
        ContentAccessType ContentAccessType { get; set; }

        /// <summary>
        /// Hides IBlackoutedDto.IsBlackouted with an identical signature; one implicit property
        /// keeps the flag consistent whichever interface a caller reads it through.
        /// </summary>
        new bool IsBlackouted { get; set; }

        IList<TileBlackoutPeriod> Blackout { get; }

        /// <summary>
        /// Nullable, unlike OrderNumber, so a channel can lack this position but always carries an
        /// order number, which is 0 when unset.
        /// </summary>
        int? StbPosition { get; set; }

        int OrderNumber { get; set; }

        IList<TileCategory> Categories { get; }

        TileCategory ChannelCategory { get; set; }

        IList<TilePublicationPeriod> Publication { get; }

        DateTimeOffset PublishDate { get; set; }

        DateTimeOffset EndPublishDate { get; set; }

        new IList<TileImage> Images { get; }

        new IList<TileToplist> Toplists { get; }

        IList<string> ProductCodenames { get; }

        bool IsRegionRestrictionEnabled { get; set; }

        IList<TileRegionRestriction> RegionRestrictions { get; }

        bool IsTimeshiftEnabled { get; set; }

        int? TimeshiftSeconds { get; set; }

        TileAnalytics Analytics { get; set; }

        bool HideInEpg { get; set; }

        new IList<CollectionContentTileDto> Collections { get; }

        new IList<TileQualityLevelDto> QualityLevels { get; }

        new IList<MediaFileResultDto> MediaFiles { get; }
    }
}
