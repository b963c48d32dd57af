/*
 * Request for the quota behind Token on a platform.
 */
using Dordenor.Common;

namespace Dordenor.Video.Pvr.Messages;

public class GetQuotaArgs
{
    public string Token { get; set; }
    public string PlatformCodename { get; set; }
}
