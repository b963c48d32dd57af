
/*
 * Request for a user's agreements, identified by user token and group codename.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetUserAgreementsArgs
    {
        public string UserToken { get; set; }
        public string GroupCodename { get; set; }
    }
}
