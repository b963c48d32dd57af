/*
 * Retrieves the country list and picks a default country by location, both asynchronously.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Contracts.Messages;

    public interface ICountryService
    {
        Task<IEnumerable<Country>> RetrieveCountriesAsync();

        Task<Country> GetDefaultCountryByLocationAsync();
    }
}
