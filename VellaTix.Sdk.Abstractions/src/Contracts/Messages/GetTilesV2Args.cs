/*
 * Request for several tiles described by BaseTileArgs entries, with platform codename and token
 * supplied through the shared interfaces.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetTilesV2Args : IPlatformArgs, IUserArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
        public IList<BaseTileArgs> RequestedTiles { get; set; }
    }
}
