/*
 * Asks for adverts for a content given by codename and nullable id, scoped to platform and user.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetAdvertsArgs : IPlatformArgs, IUserArgs
    {
        public string ContentCodename { get; set; }
        public int? ContentId { get; set; }
        public string PlatformCodename { get; set; }
        public string Token { get; set; }
    }
}
