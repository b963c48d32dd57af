/*
 * Tells whether a tile's media files include one whose role code is "main".
 */
using System.Linq;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;

namespace VellaTix.Sdk.Portable.Utils
{
    public static class TileUtil
    {
        public static bool ContainsMainMediaFile(IMediaFilesTileDto mediaFiles)
        {
            // An empty MediaFiles collection gives false.
            return mediaFiles.MediaFiles.Any(x => x.RoleCodename == "main");
        }
    }
}
