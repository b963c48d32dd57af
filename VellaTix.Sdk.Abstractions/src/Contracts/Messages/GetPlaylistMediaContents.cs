/*
 * Requests a page of a user's playlist by platform and playlist codename, with optional content
 * type filtering and sort. It returns those playlist media contents with their own pagination. The
 * args implement both the user and platform argument interfaces through Token and
 * PlatformCodename.
 */
using System.Collections.Generic;
using PlaylistMediaContentResult = Dordenor.Video.Contracts.Messages.PlaylistMediaContentResult;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{

    public class GetPlaylistMediaContentsArgs : IUserArgs, IPlatformArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
        public string PlaylistCodename { get; set; }
        public int Page { get; set; }
        public int Limit { get; set; }
        /// <summary>
        /// Stays null unless set; an empty list and a null list are distinct values on the wire.
        /// </summary>
        public List<string> ContentTypes { get; set; }
        /// <summary>
        /// Defined sort order.
        /// </summary>
        public PlaylistOrder Sort { get; set; }
        public bool? Desc { get; set; }
    }

    public class GetPlaylistMediaContentsResponse : ServiceResponse
    {
        public PaginationResult MediaContentsPagination { get; set; }
        public List<PlaylistMediaContentResult> MediaContents { get; set; }
    }
}
