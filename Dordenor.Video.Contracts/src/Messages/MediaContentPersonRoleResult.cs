/*
 * Describes a person role by its id, display name and codename.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class MediaContentPersonRoleResult
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Codename { get; set; }
    }
}
