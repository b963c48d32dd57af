namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    /// <summary>
    /// A touch point.
    /// </summary>
    public class PointD
    {
        public double X { get; set; }
        public double Y { get; set; }
    }
}
