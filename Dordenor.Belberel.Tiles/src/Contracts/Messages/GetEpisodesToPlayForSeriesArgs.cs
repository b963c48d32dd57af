/*
 * Request for episodes to play, carrying a platform codename, a user token and a list of series
 * tile ids.
 */
using System.Collections.Generic;
using Dordenor.Video.Contracts;

namespace Dordenor.Belberel.Tiles.Contracts.Messages
{
    public class GetEpisodesToPlayForSeriesArgs : IPlatformArgs, IUserArgs
    {
        public string PlatformCodename { get; set; }
        public string Token { get; set; }
        public List<string> SeriesTileIds { get; set; }
    }
}
