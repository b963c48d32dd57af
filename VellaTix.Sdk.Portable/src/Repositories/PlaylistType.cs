namespace VellaTix.Sdk.Portable.Repositories
{
    /// <summary>
    /// Kinds of user playlist.
    /// </summary>
    public enum PlaylistType
    {
        /// <summary>
        /// Values may be stored or sent; keep the numbers stable.
        /// </summary>
        Favorites = 0,
        LockedChannels = 1,
        Starred = 2,
        // The name the XF pages use for the same playlist.
        Favourites = Favorites,
    }
}
