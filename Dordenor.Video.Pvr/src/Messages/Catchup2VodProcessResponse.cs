/*
 * Catch-up-to-VOD result: the created movie id, or null when there is none, and the ids of
 * harvested media files.
 */
using System.Collections.Generic;
using Dordenor.Common;

namespace Dordenor.Video.Pvr.Messages;

public class Catchup2VodProcessResponse : ServiceResponse
{
    public int? CreatedMovieId { get; set; }
    public List<int> HarvestedMediaFilesIds { get; set; }
}
