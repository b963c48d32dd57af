/*
 * Names a media file role and builds a cache key from a media content id; for example, id 7 yields
 * a key ending in MediaContentId.7.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class MediaFileRoleResult
    {
        public string Name { get; set; }
        public string Codename { get; set; }
        public static string CacheKeyForMediaContentId(int mediaContentId)
        {
            return string.Format("MediaFileService.GetMediaFileRolesForMediaContents.MediaContentId.{0}", mediaContentId);
        }
    }
}
