using System.Collections.Generic;
namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for listing the media contents of one playlist for a user.
    /// </summary>
    public class GetPlaylistMediaContentsArgs : IUserArgs, IPlatformArgs
    {
        /// <summary>
        /// Unique generated identifier that identifies user, acquired by authetication request.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Codename of specified platform, if not specified query is performed accross all platforms
        /// </summary>
        public string PlatformCodename { get; set; }

        /// <summary>
        /// Codename of the playlist to list.
        /// </summary>
        public string PlaylistCodename { get; set; }

        /// <summary>
        /// Pagination page to fetch, valid only if pagination object is requested
        /// </summary>
        public int Page { get; set; }

        /// <summary>
        /// Page size, valid only is pagination object is requested
        /// </summary>
        public int Limit { get; set; }

        /// <summary>
        /// Content type names used to narrow the listed contents.
        /// </summary>
        public List<string> ContentTypes { get; set; }

        /// <summary>
        /// Sorting type can be by name, position
        /// </summary>
        public PlaylistOrder Sort { get; set; }

        /// <summary>
        /// DESC sort ? available only if custom attribute is selected
        /// </summary>
        public bool? Desc { get; set; }
    }
}
