/*
 * Holds the downloaded favourites, whether they were downloaded, and how the channel list shows
 * them.
 */
using System.Collections.Generic;
using Dordenor.Video.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// The user's favourites as last downloaded.
    /// </summary>
    public class FavoritesConfig
    {
        public bool AreFavoritesDownloaded { get; set; }

        /// <summary>
        /// Starts as an empty list, so readers can enumerate it before any download without a null
        /// check.
        /// </summary>
        public List<PlaylistMediaContentResult> Favorites { get; set; } = new List<PlaylistMediaContentResult>();

        public VellaTix.Sdk.Abstractions.Contracts.Messages.ChannelListFavoritesDisplayOption DisplayOption { get; set; }
    }
}
