using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Result for requesting detail information about one person, e.g. director or actor
    /// </summary>
    public class GetPersonResult : ServiceResultBase
    {
        /// <summary>
        /// Person details; may be null.
        /// </summary>
        public PersonResult Person { get; set; }
    }
}
