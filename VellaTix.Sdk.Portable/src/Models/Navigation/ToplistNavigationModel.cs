/*
 * Navigation parameters for a toplist page: the toplist and section codenames, a title or title
 * key, the image role for tiles, and whether more content exists.
 */
using Dordenor.Modules.Mobile.Data;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using System.Collections.Generic;
using System.Linq;

namespace VellaTix.Sdk.Portable.Models.Navigation
{
    public class ToplistNavigationModel
    {
        public string ToplistCodename { get; set; }
        public string PageTitleKey { get; set; }
        public string PageTitle { get; set; }

        public string SectionCodename { get; set; }

        /// <summary>
        /// Defaults to the ThumbFilmPoster image role when none is set.
        /// </summary>
        public ImageRole ImageRole { get; set; } = ImageRole.ThumbFilmPoster;

        public bool HasMore { get; set; }

        /// <summary>
        /// The obsolete tile list defaults to empty, not null.
        /// </summary>
        [System.Obsolete("Please use HasMore functionality and method GetSectionContent on recommendation page")]
        public IEnumerable<RecommendationTileResult> TilesIds { get; set; } = Enumerable.Empty<RecommendationTileResult>();
    }
}
