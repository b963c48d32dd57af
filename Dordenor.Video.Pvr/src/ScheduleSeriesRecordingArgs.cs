/*
 * Request to schedule a series, given one of its episodes by external id.
 */
using Dordenor.Common;

namespace Dordenor.Video.Pvr;

public class ScheduleSeriesRecordingArgs
{
    public string Token { get; set; }
    public string PlatformCodename { get; set; }
    public ExternalEntityIdentifier EpisodeIdOfSeries { get; set; }
}
