/*
 * Per-content PVR rights: catch-up with its window and back days, and nPVR with its window, quota
 * and retention seconds.
 */
using System;
using Dordenor.Common;

namespace Dordenor.Video.Pvr.Messages;

public class MediaContentPvrRights 
{
    public int ContentId { get; set; }

    public bool HasCatchup { get; set; }

    public DateTimeOffset? CatchupFrom { get; set; }

    public DateTimeOffset? CatchupTo { get; set; }

    public int CatchupBackDays { get; set; }

    public bool HasNpvr { get; set; }

    public DateTimeOffset? NpvrFrom { get; set; }

    public DateTimeOffset? NpvrTo { get; set; }

    /// <summary>
    /// Null stays distinct from zero for both seconds values.
    /// </summary>
    public int? NpvrQuotaSeconds { get; set; }

    public int? NpvrRetentionSeconds { get; set; }
}
