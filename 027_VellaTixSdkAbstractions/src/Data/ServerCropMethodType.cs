namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// Resize is 0 and is the default.
    /// </summary>
    public enum ServerCropMethodType
    {
        /// <summary>
        /// Render the entire image with aspect ratio maintained
        /// </summary>
        Resize,
        /// <summary>
        /// Fit the entire image to region and crop if necessary
        /// </summary>
        Crop
    }
}
