namespace VellaTix.Sdk.Abstractions.Definitions
{
    /// <summary>
    /// Safe-area insets of the window.
    /// </summary>
    public class WindowInsests
    {
    }
}
