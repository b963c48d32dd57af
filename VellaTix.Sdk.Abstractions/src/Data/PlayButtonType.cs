/*
 * Defines an enum with implicit values in declaration order, so inserting a member renumbers every
 * member after it.
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// None is 0 and is the default.
    /// </summary>
    public enum PlayButtonType
    {
        None,
        Past,
        Live,
        Vod,
        PastWatching,
        LiveWatching,
        VodWatching,
        Unavailable,
        Play,
        PlayStop,
        Resume,
        PlayOutside,
        PlaySegmentStatus,
        LoadingLastFrame,
        /// <summary>
        /// As the last member, PlayingLastFrame has the value 14.
        /// </summary>
        PlayingLastFrame
    }
}
