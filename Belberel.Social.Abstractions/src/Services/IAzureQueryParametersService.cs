/*
 * Contract that returns extra query parameters as string key-value pairs for Azure.
 */
using System.Collections.Generic;

namespace Belberel.Social.Abstractions.Services
{
    public interface IAzureQueryParametersService
    {
        IDictionary<string, string> GetExtraQueryParameters();
    }
}
