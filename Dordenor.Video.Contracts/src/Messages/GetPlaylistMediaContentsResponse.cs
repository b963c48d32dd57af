/*
 * Service response returning a list of playlist media contents, with their pagination data kept in
 * a separate property.
 */
using System.Collections.Generic;
using Dordenor.Common;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetPlaylistMediaContentsResponse : ServiceResponse
    {
        public PaginationResult MediaContentsPagination { get; set; }
        public List<PlaylistMediaContentResult> MediaContents { get; set; }
    }
}
