/*
 * Identifies an entity by nullable id and codename, copied from live asset data or playlist
 * content, or set directly.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using PlaylistMediaContentResult = Dordenor.Video.Contracts.Messages.PlaylistMediaContentResult;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class EntityIdentifier
    {
        public EntityIdentifier(AssetLiveData assetLive)
        {
            Id = assetLive.OriginEntityId;
            Codename = assetLive.Codename;
        }

        public EntityIdentifier(PlaylistMediaContentResult content)
        {
            Id = content.Id;
            Codename = content.Codename;
        }
        /// <summary>
        /// Needed by ExternalEntityIdentifier, whose implicit constructor calls it.
        /// </summary>
        public EntityIdentifier(){}

        public int? Id { get; set; }
        public string Codename { get; set; }
    }
}
