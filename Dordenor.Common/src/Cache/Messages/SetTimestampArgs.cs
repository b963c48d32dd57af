/*
 * Pairs a timestamp name with the string value a set request supplies.
 */
namespace Dordenor.Common.Cache.Messages
{
    public class SetTimestampArgs
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
