namespace VellaTix.Sdk.Abstractions.Definitions
{
    /// <summary>
    /// Defines page orientation
    /// </summary>
    public enum PageOrientation
    {
        /// <summary>
        /// Vertical page orientation
        /// </summary>
        Vertical,

        /// <summary>
        /// Horizontal page orientation
        /// </summary>
        Horizontal,

        /// <summary>
        /// Undefined page orientation
        /// </summary>
        Undefined,
        Portrait = Vertical,
        Landscape = Horizontal
    }
}
