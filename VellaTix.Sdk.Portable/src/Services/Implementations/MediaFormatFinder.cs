/*
 * Picks a playable media format from a tile's media files. It prefers the DRM description's
 * primary format type and falls back to its secondary type within the same chosen file. One lookup
 * picks the file by role codename, or the first file when no role is given; the other picks it by
 * media content file id. A null result means no playable format was found.
 */
using System;
using System.Linq;
using VellaTix.Sdk.Abstractions.DataModels;
using Dordenor.Video.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;

namespace VellaTix.Sdk.Portable.Services.Implementations;

public class MediaFormatFinder : IMediaFormatFinder
{
    /// <summary>
    /// Supplies the primary and secondary format types that every lookup matches against.
    /// </summary>
    private readonly DrmDescription drmDescription;

    public MediaFormatFinder(DrmDescription drmDescription)
    {
        this.drmDescription = drmDescription;
    }

    public bool CheckIfMediaFileCanBePlayed(ITileMediaFiles tileMediaFiles, string? roleCodename = null)
    {
        return FindMediaFormatResult(tileMediaFiles, roleCodename) != null;
    }

    public MediaFormatDataModel? FindMediaFormatResult(
        ITileMediaFiles tileMediaFiles,
        string? roleCodename = null)
    {
        if (tileMediaFiles?.MediaFiles == null
            || !tileMediaFiles.MediaFiles.Any())
        {
            Logger.WriteLine("CannotFindMediaFormat");
            return null;
        }

        // With a null or blank role codename this match-all predicate stays, so the first media
        // file is used.
        var predicate = (MediaFileResultDto mf) => true;
        if (!string.IsNullOrWhiteSpace(roleCodename))
        {
            predicate = (mf) => mf.RoleCodename == roleCodename;
        }

        var mediaFile = tileMediaFiles.MediaFiles?.FirstOrDefault(predicate);
        var mediaFormatResult = mediaFile?.Formats?.FirstOrDefault(f => f.Type == drmDescription.MediaFileFormatType);
        if (mediaFormatResult == null)
        {
            if (mediaFile == null)
            {
                return null;
            }
            
            // The fallback searches only the file already chosen. If that first matching file has
            // just a secondary-type format, that format is returned and other files are never
            // examined.
            mediaFormatResult = mediaFile.Formats
                ?.FirstOrDefault(f => f.Type == drmDescription.SecondaryMediaFileFormatType);
        }

        return mediaFormatResult;
    }

    public MediaFormatDataModel? FindMediaFormatResult(
        ITileMediaFiles tileMediaFiles,
        int mediaContentMediaFileId)
    {
        // Precondition: tileMediaFiles must be non-null, since only its MediaFiles list is checked
        // here.
        if (tileMediaFiles.MediaFiles == null
            || !tileMediaFiles.MediaFiles.Any())
        {
            return null;
        }

        var mediaFile = tileMediaFiles.MediaFiles?.FirstOrDefault(x => x.MediaContentMediaFileId == mediaContentMediaFileId);
        var mediaFormatResult = mediaFile?.Formats?.FirstOrDefault(f => f.Type == drmDescription.MediaFileFormatType);
        if (mediaFormatResult == null)
        {
            if (mediaFile == null)
            {
                return null;
            }
            
            mediaFormatResult = mediaFile.Formats
                ?.FirstOrDefault(f => f.Type == drmDescription.SecondaryMediaFileFormatType);
        }

        return mediaFormatResult;
    }
}
