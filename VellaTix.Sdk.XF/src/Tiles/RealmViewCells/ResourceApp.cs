namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    /// <summary>
    /// Image files of the app bundle the asset cells fall back to.
    /// </summary>
    internal static class ResourceApp
    {
        /// <summary>
        /// Shown on a tile whose asset has no cover image (the same file the cell's posters use
        /// when an image fails to load).
        /// </summary>
        public const string NoPosterPath = "entertainment.png";
    }
}
