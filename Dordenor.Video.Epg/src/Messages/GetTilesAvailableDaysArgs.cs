/*
 * Request naming channel codenames and a platform codename.
 */
namespace Dordenor.Video.Epg.Messages
{
    public class GetTilesAvailableDaysArgs
    {
        public string[] OrChannelCodenames { get; set; }

        public string PlatformCodename { get; set; }
    }
}
