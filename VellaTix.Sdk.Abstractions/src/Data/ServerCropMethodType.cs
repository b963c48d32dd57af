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
        Crop,
        // The names below are what the VellaTix SDK sends; SizeUtil writes the member name, lower-cased, as the "m" query parameter.
        Fill,
        Fit,
        NoCrop,
        Inside,
        InsideOutside,
        Horizontal,
        Vertical,
        Minimize,
        Normal,
        FillMethod,
        CropCenter,
        ResizeInBox
    }
}
