/*
 * Request naming several series tile ids, with the platform codename and token that IPlatformArgs
 * and IUserArgs expect.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetEpisodesToPlayForSeriesArgs : IPlatformArgs, IUserArgs
    {
        public string PlatformCodename { get; set; }

        public string Token { get; set; }

        public List<string> SeriesTileIds { get; set; }
    }
}
