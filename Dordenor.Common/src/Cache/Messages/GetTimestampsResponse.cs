/*
 * Returns timestamps as a name-to-string dictionary, next to the inherited Result status.
 */
namespace Dordenor.Common.Cache.Messages
{
    using Dordenor.Common;
    using System.Collections.Generic;

    public class GetTimestampsResponse : ServiceResponse
    {
        public Dictionary<string, string> Values { get; set; }
    }
}
