/*
 * Carries an array of names for a batch timestamp lookup.
 */
namespace Dordenor.Common.Cache.Messages
{
    using Dordenor.Common;

    public class GetTimestampsArgs
    {
        public string[] Names { get; set; }
    }
}
