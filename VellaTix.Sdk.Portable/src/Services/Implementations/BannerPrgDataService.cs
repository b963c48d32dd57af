/*
 * Builds a banner through the base data service and, for a programme tile, copies the programme's
 * identity. When text is enabled, it also adds the age rating, channel, title, schedule times and
 * a genre line built by GetText. The base banner's own text is kept unless it is blank, in which
 * case the programme's short description is used instead.
 */
using VellaTix.Contracts.Messages;
using Dordenor.Video.Banners.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.DataModels;
using System.Text;
using VellaTixBannerResult = VellaTix.Contracts.Messages.VellaTixBannerResult;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class BannerPrgDataService : BannerDataService
    {
        public BannerPrgDataService(IMetadataService metadataService,
            IStringsService stringsService
            ) : base(metadataService, stringsService)
        {
        }

        public override IBannerTileModel CreateBanner(VellaTixBannerResult bannerResult,
            BaseTileDataModel baseTileDataModel,
            string layoutKind)
        {
            var result = base.CreateBanner(bannerResult, baseTileDataModel, layoutKind);

            // Tiles that are missing or are not programmes return the base banner unchanged.
            if (!(baseTileDataModel is ProgramDataModel programDataModel))
            {
                return result;
            }

            result.Content.Id = programDataModel.Id;
            result.Content.Codename = programDataModel.Codename;
            result.Content.Type = programDataModel.Type;

            // Every text and header field is skipped when the banner result disables text, leaving
            // only the identity fields set.
            if (!bannerResult.DisableText)
            {
                result.AgeRating = programDataModel.AgeRating;
                result.ChannelName = programDataModel.ChannelName;
                result.Content.Title = programDataModel.Title;
                result.Genre = GetText(programDataModel);
                // Text already provided by the base banner wins over the programme's tiny
                // description.
                result.Text = string.IsNullOrWhiteSpace(result.Text) ?
                    programDataModel.TinyDescription : result.Text;

                result.ShowHeader = true;
                result.Start = programDataModel.Start;
                result.Stop = programDataModel.Stop;

                // This runs last, so the gradient calculation sees every field set above.
                result.IsGradientVisible = CalculateGradientVisibility(result);
            }

            return result;
        }

        /// <summary>
        /// Builds a genre, season and episode line. For genre "Drama", season "2" and episode "5",
        /// it produces "Drama · " followed by the seasonShort string and "2", then ", ", then the
        /// episodeShort string and "5". An empty genre drops the dot separator, and a missing
        /// season drops the comma.
        /// </summary>
        private string GetText(ProgramDataModel programDataModel)
        {
            var sb = new StringBuilder(30);
            sb.Append(metadataService.MapGenre(programDataModel.Categories));

            // The dot separator is added only when there is a genre before it and a season or
            // episode after it.
            if (sb.Length != 0 &&
                (!string.IsNullOrWhiteSpace(programDataModel.SeasonNumber) ||
                !string.IsNullOrWhiteSpace(programDataModel.EpisodeNumber)))
            {
                sb.Append(" · ");
            }

            if (!string.IsNullOrWhiteSpace(programDataModel.SeasonNumber))
            {
                sb.Append(stringsService.Format("sdk.seasonShort") + programDataModel.SeasonNumber);

                if (!string.IsNullOrWhiteSpace(programDataModel.EpisodeNumber))
                {
                    sb.Append(", ");
                }
            }

            if (!string.IsNullOrWhiteSpace(programDataModel.EpisodeNumber))
            {
                sb.Append(stringsService.Format("sdk.episodeShort") + programDataModel.EpisodeNumber);
            }

            return sb.ToString();
        }
    }
}
