namespace VellaTix.Sdk.Abstractions.Services
{
    /// <summary>
    /// An advanced filter chosen on the VODs page.
    /// </summary>
    public class AdvancedFilterInfo
    {
    }
}
