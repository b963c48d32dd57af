/*
 * Turns a banner result into a tile model and, when the tile behind it is a programme, adds its
 * age rating, channel, content ids, air times and a caption. GetText builds the caption from the
 * metadata service's genre mapping and the localised season and episode labels.
 */
using System.Linq;
using System.Text;
using VellaTix.Contracts.Messages;
using Dordenor.Belberel.Tiles.Contracts.Data;
using Dordenor.Sdk.Abstractions.DataModels;
using Dordenor.Sdk.Portable.Utils;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Models;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Banner builder that adds programme details when the tile is backed by a ProgramDataModel.
    /// </summary>
    public class BannerPrgDataService : BannerDataService
    {
        private readonly IMetadataService assetMetadataService;

        public BannerPrgDataService(IStringsService stringsService, IMetadataService assetMetadataService) : base(stringsService)
        {
            this.assetMetadataService = assetMetadataService;
        }

        /// <summary>
        /// The standard banner is built first, so null or non-programme tiles still get the copied
        /// banner fields.
        /// </summary>
        public override VellaTix.Sdk.Abstractions.Models.IBannerTileModel CreateBanner(VellaTix.Contracts.Messages.VellaTixBannerResult bannerResult, Dordenor.Sdk.Abstractions.DataModels.BaseTileDataModel baseTileDataModel, string layoutKind)
        {
            var viewModel = CreateStandardBannerModel(bannerResult, layoutKind);

            // Any other tile model gets the standard banner unchanged.
            if (!(baseTileDataModel is ProgramDataModel baseModel))
            {
                return viewModel;
            }

            viewModel.AgeRating = baseModel.AgeRating;
            viewModel.ChannelName = baseModel.ChannelName;
            viewModel.ContentId = baseModel.Id;
            viewModel.ContentCodename = baseModel.Codename;
            viewModel.Genre = this.GetText(baseModel);
            // ShowHeader is set only on this path, so other banners keep whatever the base model
            // gives it.
            viewModel.ShowHeader = true;
            viewModel.Start = baseModel.Start;
            viewModel.Stop = baseModel.Stop;

            return viewModel;
        }

        /// <summary>
        /// Produces, for example, "Drama · S2, E5". The separator appears only when both a genre
        /// and a season or episode exist. The short labels come from localised strings.
        /// </summary>
        private string GetText(ProgramDataModel programDataModel)
        {
            var sb = new StringBuilder(30);

            // The genre goes in first, so a non-empty builder after this line means a genre
            // exists, and the separator test can rest on its length.
            sb.Append(this.assetMetadataService.MapGenre(programDataModel.Categories, false));
            if (sb.Length != 0)
            {
                if (!string.IsNullOrWhiteSpace(programDataModel.SeasonNum)
                    || !string.IsNullOrWhiteSpace(programDataModel.EpisodeNum))
                    sb.Append(" · ");
            }
            // With an episode number but no season, for example episode 5, the caption is the
            // genre, the separator and the episode label, with no comma.
            if (!string.IsNullOrWhiteSpace(programDataModel.SeasonNum))
            {
                sb.Append(stringsService.Format("sdk.seasonShort") + programDataModel.SeasonNum);
                if (!string.IsNullOrWhiteSpace(programDataModel.EpisodeNum))
                    sb.Append(", ");
            }
            if (!string.IsNullOrWhiteSpace(programDataModel.EpisodeNum))
            {
                sb.Append(stringsService.Format("sdk.episodeShort") + programDataModel.EpisodeNum);
            }

            return sb.ToString();
        }
    }
}
