namespace VellaTix.Sdk.Abstractions.Definitions
{
    /// <summary>
    /// Safe-area insets of the window.
    /// </summary>
    public class WindowInsests
    {
        public double Top { get; set; }
        public double Bottom { get; set; }
        public double Left { get; set; }
        public double Right { get; set; }
    }
}
