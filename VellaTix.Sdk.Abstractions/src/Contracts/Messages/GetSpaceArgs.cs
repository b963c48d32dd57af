/*
 * GetSpaceArgs has no members, so the request carries no input. The response reports whether a
 * space is enabled, plus its codename and id.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetSpaceArgs
    {
    }

    public class GetSpaceResponse : ServiceResponse
    {
        public bool Enabled { get; set; }
        public string SpaceCodename { get; set; }
        public int SpaceId { get; set; }
    }
}
