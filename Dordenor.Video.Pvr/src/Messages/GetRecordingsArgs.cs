/*
 * Request for recordings on a platform, with ProgramFlags and a Limit value passed to the listing.
 */
using Dordenor.Common;
using Dordenor.Video.Epg.Messages;

namespace Dordenor.Video.Pvr.Messages;

public class GetRecordingsArgs
{
    public string Token { get; set; }
    public string PlatformCodename { get; set; }
    public ProgramFlags ProgramFlags { get; set; }
    public int Limit { get; set; }
}
