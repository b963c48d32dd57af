/*
 * Contract returning the list of prime-time models, with a flag to include now.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Portable.Models;

namespace VellaTix.Sdk.Portable.Services
{
    public interface IPrimeTimeService
    {
        IList<PrimeTimeModel> GetPrimeTimesList(bool shouldIncludeNow = false);
    }
}
