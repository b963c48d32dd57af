/*
 * Request for updated data, carrying only a platform codename.
 */
namespace Dordenor.Video.Epg.Messages
{
    public class GetUpdatedDataArgs
    {
        public string PlatformCodename { get; set; }
    }
}
