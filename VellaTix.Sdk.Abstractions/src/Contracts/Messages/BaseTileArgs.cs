/*
 * Builds a common tile identity from many different source objects: id, type, origin entity id,
 * codename and fingerprint. Every constructor ends in the five-argument one, which turns a null id
 * or type into an empty string. It then fills a blank type or a zero origin entity id from what
 * IdUtils.GetTileIdType reads out of the id. Values the caller passes always win over derived
 * ones.
 */
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using System;
using System.Diagnostics;
using VellaTix.Sdk.Abstractions.Utils;
using PlaylistMediaContentResult = Dordenor.Video.Contracts.Messages.PlaylistMediaContentResult;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [DebuggerDisplay("Id: {Id}, Codename: {Codename}, Fingerprint: {Fingerprint}")]
    public class BaseTileArgs
    {
        /// <summary>
        /// Chains through the (id, type) constructor with an empty type and origin 0, so both of
        /// these come from the id.
        /// </summary>
        public BaseTileArgs(string id)
            : this(id, string.Empty)
        {
        }

        public BaseTileArgs(IBaseTileDto tile)
            : this(tile.Id, tile.Type, tile.Codename, tile.Fingerprint, tile.OriginEntityId)
        {
        }

        public BaseTileArgs(string id, string type)
            : this(id, type, string.Empty, string.Empty, 0)
        {
        }

        public BaseTileArgs(AssetLiveData asset)
            : this(asset.Id, asset.Type, asset.Codename, asset.Fingerprint, asset.OriginEntityId)
        {
        }

        public BaseTileArgs(ContinueResult continueResult)
            : this(continueResult.DenormalizedId, string.Empty, continueResult.Codename, string.Empty, continueResult.ContentId)
        {

        }

        /// <summary>
        /// A null channelLiveData gives an empty id and origin 0. Type stays "chn" because it is
        /// never blank here.
        /// </summary>
        public BaseTileArgs(ChannelLiveData channelLiveData)
           : this(channelLiveData?.TileId, "chn", channelLiveData?.Codename, string.Empty, channelLiveData?.Id ?? 0)
        {

        }

        /// <summary>
        /// A missing ProgramId becomes 0 through GetValueOrDefault, so the origin entity id is then
        /// taken from the generated id.
        /// </summary>
        public BaseTileArgs(GetRecordingsResponse.RecordingResult recordingResult)
          : this(IdUtils.GenerateId(recordingResult), "prg", recordingResult.Program.Codename, string.Empty, recordingResult.ProgramId.GetValueOrDefault())
        {
        }

        /// <summary>
        /// Type and fingerprint are passed as null. Type becomes empty and is derived from the tile
        /// id, while Fingerprint stays null.
        /// </summary>
        public BaseTileArgs(PlaylistMediaContentResult mediaContentResult)
            : this(mediaContentResult?.TileId, null, mediaContentResult?.Codename, null, mediaContentResult?.Id ?? 0)
        {
        }

        public BaseTileArgs(BaseTileResult tileResult)
            : this(tileResult.Id, tileResult.Type, tileResult.Codename, string.Empty, tileResult.OriginEntityId)
        {
        }

        /// <summary>
        /// The same for a tile of the tiles service's own contracts (e.g. a search result tile).
        /// </summary>
        public BaseTileArgs(Dordenor.Belberel.Tiles.Messages.BaseTileResult tileResult)
            : this(tileResult.Id, tileResult.Type, tileResult.Codename, string.Empty, tileResult.OriginEntityId)
        {
        }

        public BaseTileArgs(string id, string type, string codename, string fingerprint, int originEntityId)
        {
            Id = id ?? string.Empty;
            Fingerprint = fingerprint;
            Codename = codename;
            Type = type ?? string.Empty;
            OriginEntityId = originEntityId;

            // Derivation fills only what is missing. Example: type "" with origin 5 keeps
            // OriginEntityId 5 and takes Type from the id.
            if (string.IsNullOrWhiteSpace(Type) || OriginEntityId == 0)
            {
                var (idType, idOriginEntityId) = IdUtils.GetTileIdType(Id);
                if (OriginEntityId == 0)
                {
                    OriginEntityId = idOriginEntityId;
                }
                if (string.IsNullOrWhiteSpace(Type))
                {
                    Type = idType;
                }
            }
        }

        public string Id { get; set; }
        public string Type { get; set; }
        public int OriginEntityId { get; set; }
        public string Codename { get; set; }
        public string Fingerprint { get; set; }

        public override string ToString()
        {
            return new
            {
                Id,
                Codename,
                OriginEntityId,
                Fingerprint
            }.ToString();
        }
    }
}
