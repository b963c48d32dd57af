/*
 * The request message for GetUserAgreements: a user token and a group codename.
 */
namespace Dordenor.Video.Agreements.Messages
{
    public class GetUserAgreementsArgs
    {
        public string UserToken { get; set; }
        public string GroupCodename { get; set; }
    }
}
