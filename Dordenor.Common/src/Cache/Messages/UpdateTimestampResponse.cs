/*
 * Returns the timestamp value as a string, next to the inherited Result status.
 */
namespace Dordenor.Common.Cache.Messages
{
    using Dordenor.Common;

    public class UpdateTimestampResponse : ServiceResponse
    {
        public string Value { get; set; }
    }
}
