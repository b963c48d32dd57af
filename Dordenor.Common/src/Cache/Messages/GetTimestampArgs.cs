/*
 * Carries the single name whose timestamp a get request asks for.
 */
namespace Dordenor.Common.Cache.Messages
{
    using Dordenor.Common;

    public class GetTimestampArgs
    {
        public string Name { get; set; }
    }
}
