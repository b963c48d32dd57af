/*
 * Declares tile-based guide queries, each taking one args message and returning its response; it
 * carries no WCF contract attributes, unlike IEpgService.
 */
namespace Dordenor.Video.Epg
{
    using Dordenor.Video.Epg.Messages;

    public interface IEpgTileService
    {
        FilterChannelTilesResponse FilterChannelTiles(FilterChannelTilesArgs args);

        FilterProgramTilesResponse FilterProgramTiles(FilterProgramTilesArgs args);

        GetTilesAvailableDaysResponse GetAvailableDays(GetTilesAvailableDaysArgs args);

        FilterNowOnTvTilesResponse FilterNowOnTvTiles(FilterNowOnTvTilesArgs args);
    }
}
