/*
 * Adds to the tile fields the channel a programme airs on and its start and stop times with their
 * offsets.
 */
using System;

namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// Fields every programme has.
    /// </summary>
    public class BaseProgramDataModel : BaseTileDataModel
    {
        public string ChannelCodename { get; set; }
        public DateTimeOffset Start { get; set; }
        public DateTimeOffset Stop { get; set; }
    }
}
