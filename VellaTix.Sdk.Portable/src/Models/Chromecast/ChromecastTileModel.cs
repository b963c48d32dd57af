/*
 * Describes one content tile with a codename, id, type, title and poster URL, all as strings.
 */
namespace VellaTix.Sdk.Portable.Models.Chromecast
{
    public class ChromecastTileModel
    {
        public string codename { get; set; }
        public string id { get; set; }
        public string type { get; set; }
        public string title { get; set; }
        public string posterUrl { get; set; }
    }
}
