/*
 * Response mapping string keys to episode DTOs. The constructor creates an empty dictionary, so a
 * new response never has a null map, but the setter can still replace it with null.
 */
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;

using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetEpisodesToPlayForSeriesResponse : ServiceResponse
    {
        #region .ctor

        public GetEpisodesToPlayForSeriesResponse()
        {
            this.EpisodesToPlay = new Dictionary<string, TileEpisodeDto>();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Keys use the default string comparer, which is ordinal and case-sensitive.
        /// </summary>
        public Dictionary<string, TileEpisodeDto> EpisodesToPlay { get; set; }

        #endregion
    }
}
