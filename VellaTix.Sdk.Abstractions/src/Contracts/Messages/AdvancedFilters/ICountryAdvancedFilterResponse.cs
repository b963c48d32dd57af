namespace VellaTix.Sdk.Abstractions.Contracts.Messages.AdvancedFilters
{
    /// <summary>
    /// An advanced filter answer with countries.
    /// </summary>
    public interface ICountryAdvancedFilterResponse
    {
    }
}
