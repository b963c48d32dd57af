/*
 * Contract for recording in the EPG player: refreshing recording info for assets, checking which
 * programmes can be recorded, and setting a recording from a start to a stop time.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Data;

namespace VellaTix.Sdk.XF.Services
{
    public interface IRecordingManagerOnEpgPlayer
    {
        Task UpdateRecordingInfoAsync(IEnumerable<IEpgAssetPermissionModel> assets, CancellationToken token = default);

        Task<Dictionary<string, bool>> CheckIfCanRecordAsync(IEnumerable<IEpgAssetPermissionModel> programList);

        Task<RecordingModelInfo> SetRecordAsync(string codename, DateTimeOffset start, DateTimeOffset stop);
    }
}
