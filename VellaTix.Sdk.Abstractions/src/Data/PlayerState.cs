namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// Members have no explicit values, so order sets 0 to 4.
    /// </summary>
    public enum PlayerState
    {
        /// <summary>
        /// corresponds to android-side variable "isPlaying"
        /// </summary>
        Playing,
        /// <summary>
        /// corresponds to android-side variable "isPausing"
        /// </summary>
        Paused,
        /// <summary>
        /// corresponds to android-side variable "isStopped"
        /// </summary>
        Stopped,
        /// <summary>
        /// corresponds to android-side variable "isBuffering"
        /// </summary>
        Buffering,
        /// <summary>
        /// corresponds to android-side variable "isVodEnded"
        /// </summary>
        VodEnded
    }
}
