/*
 * Selects the format a tile can be played with, or null if there is none. It takes the first media
 * file, optionally the first whose role codename matches. It then returns that file's first format
 * whose type equals the DRM description's media file format type. CheckIfMediaFileCanBePlayed only
 * tests this lookup for a non-null result.
 */
namespace Belberel.Sdk.Portable.Services.Implementations
{
	using System;
	using System.Linq;

	using VellaTix.Sdk.Abstractions.Data;
	using Abstractions.Models;
	using VellaTix.Sdk.Abstractions.Services;
	using Dordenor.Video.Contracts.Messages;

	public class MediaFormatFinder : IMediaFormatFinder
	{
		private readonly DrmDescription drmDescription;

		public MediaFormatFinder(DrmDescription drmDescription)
		{
			this.drmDescription = drmDescription;
		}

		public bool CheckIfMediaFileCanBePlayed(ITileMediaFiles tileMediaFiles, string roleCodename = null)
		{
			return this.FindMediaFormatResult(tileMediaFiles, roleCodename) != null;
		}

		public MediaFormatResult FindMediaFormatResult(ITileMediaFiles tileMediaFiles, string roleCodename = null)
		{
			if (tileMediaFiles.MediaFiles == null || !tileMediaFiles.MediaFiles.Any())
			{
				return null;
			}

			// With no usable role codename, every media file passes, so the first file in the list
			// is taken.
			Func<MediaFileResult, bool> filterByRoleCodename = (MediaFileResult mf) => true;

			if (!string.IsNullOrWhiteSpace(roleCodename))
			{
				filterByRoleCodename = (MediaFileResult mf) => mf.RoleCodename == roleCodename;
			}

			var media = tileMediaFiles.MediaFiles?.FirstOrDefault(filterByRoleCodename);

			if (media == null)
			{
				return null;
			}

			// Only the first selected media file is searched, so a matching format on a later file
			// is not reached; a null Formats list gives null.
			return media.Formats?.FirstOrDefault(f => f.Type == this.drmDescription.MediaFileFormatType);
		}
	}
}
