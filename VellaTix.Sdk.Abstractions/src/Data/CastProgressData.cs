namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// Progress of the item on the cast receiver, in seconds.
    /// </summary>
    public class CastProgressData
    {
        public double Duration { get; set; }
        public double Progress { get; set; }
    }
}
