/*
 * Request for a single tile by Id within the platform given by codename.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetTileByIdArgs
    {
        public string PlatformCodename { get; set; }
        public string Id { get; set; }
    }
}
