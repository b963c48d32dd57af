/*
 * Usage limit record for a product, with limit and used counts, a LimitType and two display flags;
 * MediaContentId is nullable, so a limit can exist without a media content id.
 */
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Belberel.Tiles.Denormalization
{
    public class MediaContentProductLimitTile
    {
        public int MediaContentProductLimitId { get; set; }

        public int? MediaContentId { get; set; }

        public int ProductId { get; set; }
        
        public int Limit { get; set; }
        
        public int Used { get; set; }
        
        public LimitType LimitType { get; set; }
        
        public bool ShouldDisplayLimit { get; set; }
        
        public bool ShouldDisplayLimitWhenExceeded { get; set; }
    }
}
