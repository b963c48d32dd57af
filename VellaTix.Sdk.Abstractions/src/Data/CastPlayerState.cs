namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// Value 0 is Unknown and is not one of the documented states.
    /// </summary>
    public enum CastPlayerState : int
    {
        Unknown = 0,
        /// <summary>
        /// Value: 1 Idle state: Player is not playing anything.
        /// </summary>
        Idle = 1,
        /// <summary>
        /// Value: 2 Playing state: Player is either playing something or getting ready to.
        /// </summary>
        Playing = 2,
        /// <summary>
        /// Value: 3 Paused state: Player has been paused while playing something.
        /// </summary>
        Paused = 3,
        /// <summary>
        /// Value: 4 Buffering state: Player is either buffering or waiting to start playing since it was loading.
        /// </summary>
        Buffering = 4,
        Seeking = 5,
        /// <summary>
        /// Value: 10 VOD END state: VOD player has stopped playing.
        /// </summary>
        VodEnded = 10
    }
}
