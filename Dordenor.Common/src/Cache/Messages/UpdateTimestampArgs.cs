/*
 * Names the timestamp to update and, unlike a set request, carries no value.
 */
namespace Dordenor.Common.Cache.Messages
{
    public class UpdateTimestampArgs
    {
        public string Name { get; set; }
    }
}
