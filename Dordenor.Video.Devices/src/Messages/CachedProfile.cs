/*
 * Plain data holder for a profile with a codename, formula text and sort position.
 */
namespace Dordenor.Video.Devices.Messages
{
    public class CachedProfile
    {
        public int Id { get; set; }
        public string Codename { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Formula { get; set; }
        public int OrderNumber { get; set; }
    }
}
