namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// Failed and Replaced sit far above the resume values, at 2100 and 2103.
    /// </summary>
    public enum DroidChromecastPlayerState
    {
        /// <summary>
        /// similar to MediaStatus.REPEAT_MODE_REPEAT_OFF but usable anytime
        /// </summary>
        ResumeUnchanged = 0,
        /// <summary>
        /// play new or pause old
        /// </summary>
        ResumePlay = 1,
        /// <summary>
        /// pause new or play old
        /// </summary>
        ResumePause = 2,
        /// <summary>
        /// same as MediaException.DECODER.value
        /// </summary>
        Failed = 2100,
        /// <summary>
        /// same as MediaException.DECODER_OLD.value
        /// </summary>
        Replaced = 2103
    }
}
