using System;
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Utils
{
    /// <summary>
    /// Tile ids are "type.originEntityId" (for example "prg.42"); the asset id of a recording adds
    /// ".recordingId" to the id of its programme tile.
    /// </summary>
    public static class IdUtils
    {
        public static string GenerateId(GetRecordingsResponse.RecordingResult recording)
            => $"prg.{recording.ProgramId.GetValueOrDefault()}.{recording.RecordingId}";

        /// <summary>The tile id inside an asset id: its first two parts.</summary>
        public static string GetTileId(string assetId)
        {
            var parts = assetId?.Split('.');
            return parts == null || parts.Length < 3 ? assetId : parts[0] + "." + parts[1];
        }

        /// <summary>The type and origin entity id an id names; ("", 0) for parts it lacks.</summary>
        public static (string type, int originEntityId) GetTileIdType(string id)
        {
            var parts = (id ?? string.Empty).Split('.');
            var type = parts.Length > 1 ? parts[0] : string.Empty;
            var originEntityId = parts.Length > 1 && int.TryParse(parts[1], out var value) ? value : 0;
            return (type, originEntityId);
        }
    }
}
