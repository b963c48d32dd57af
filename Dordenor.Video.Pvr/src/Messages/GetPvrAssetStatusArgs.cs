/*
 * Filter for asset statuses: platform, optional start and end bounds, and channels given as
 * strings.
 */
using System;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Pvr.Messages;

public class GetPvrAssetStatusArgs
{
    public string PlatformCodeName { get; set; }
    public DateTimeOffset? StartTime { get; set; }
    public DateTimeOffset? EndTime { get; set; }
    public string[] Channels { get; set; }
}
