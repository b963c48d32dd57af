/*
 * Plain data holder pairing an advert id with an interaction-type string.
 */
namespace Dordenor.Video.Adverts.Messages
{
    public class TrackAdArgs
    {
        public int AdvertId { get; set; }

        public string InteractionType { get; set; }
    }
}
