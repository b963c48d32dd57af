/*
 * Per-content PVR settings: catch-up enablement with start date and days, nPVR enablement and
 * retention, local PVR, and optional timeshift flags.
 */
using System;
using Dordenor.Common;
using Newtonsoft.Json;

namespace Dordenor.Video.Pvr.Messages;

public class MediaContentPvrAttributes
{
    public int ContentId { get; set; }

    public bool IsCatchupEnabled { get; set; }

    public DateTimeOffset? CatchupStartDate { get; set; }

    public int CatchupDays { get; set; }

    public bool IsNpvrEnabled { get; set; }

    public int? NpvrRetentionSeconds { get; set; }

    public bool IsLocalPvrEnabled { get; set; }

    /// <summary>
    /// Nullable, so null stays distinct from an explicit false.
    /// </summary>
    public bool? IsTimeshiftEnabledForCatchup { get; set; }

    public bool? IsTimeshiftEnabledForNpvr { get; set; }
}
