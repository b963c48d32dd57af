namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// Where casting starts, in seconds.
    /// </summary>
    public class CastStartPositionData
    {
        public double Progress { get; set; }
        public double TimeshiftOffsetSeconds { get; set; }
    }
}
