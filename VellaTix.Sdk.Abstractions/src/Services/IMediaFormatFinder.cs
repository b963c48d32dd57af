using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Services
{
    /// <summary>
    /// Helps to check if proposed media file from given parameters can be played on the device
    /// </summary>
    public interface IMediaFormatFinder
    {
        /// <summary>
        /// Finds media format adequate to device format spec and tile asset media files
        /// </summary>
        /// <param name="tileMediaFiles">asset media files to be played</param>
        /// <param name="roleCodename">role codename</param>
        /// <returns>found media format</returns>
        MediaFormatDataModel FindMediaFormatResult(
            ITileMediaFiles tileMediaFiles, string roleCodename = null);

        /// <summary>
        /// Finds media format id adequate to device format spec and tile asset media files
        /// </summary>
        /// <param name="tileMediaFiles">Tile media content</param>
        /// <param name="mediaContentMediaFileId">Media content file to be played</param>
        /// <returns>media format</returns>
        MediaFormatDataModel FindMediaFormatResult(
            ITileMediaFiles tileMediaFiles, int mediaContentMediaFileId);

        /// <summary>
        /// Checks if the media file from the given parameters can be played on the device
        /// </summary>
        /// <param name="tileMediaFiles">asset media files to be played</param>
        /// <param name="roleCodename">role codename</param>
        /// <returns>The operation returns true if the media file from the given parameters can be played on the device;
        /// otherwise, false</returns>
        bool CheckIfMediaFileCanBePlayed(
            ITileMediaFiles tileMediaFiles, string roleCodename = null);
    }
}
