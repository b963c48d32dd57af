/*
 * Returns one timestamp as a string, next to the inherited Result status.
 */
namespace Dordenor.Common.Cache.Messages
{
    using Dordenor.Common;

    public class GetTimestampResponse : ServiceResponse
    {
        public string Value { get; set; }
    }
}
