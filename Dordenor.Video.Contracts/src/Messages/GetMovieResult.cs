/*
 * Service result that carries a single movie's information on top of the shared result base.
 */
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetMovieResult : ServiceResultBase
    {
        /// <summary>
        /// Movie information
        /// </summary>
        public MovieResult Movie { get; set; }
    }
}
