/*
 * Response listing countries plus the caller's current country; each Country carries a code, a
 * name and a postal-code-for-tax flag.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetCountriesInfoResponse : ServiceResponse
    {
        public List<Country> Countries { get; set; }

        public Country CurrentCountry { get; set; }
    }

    public class Country
    {
        public string CountryCode { get; set; }

        public string CountryName { get; set; }

        public bool IsPostalCodeRequiredForTax { get; set; }
    }
}
