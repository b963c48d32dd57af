/*
 * The request message for GetAgreements, carrying only a group codename.
 */
namespace Dordenor.Video.Agreements.Messages
{
    public class GetAgreementsArgs
    {
        public string GroupCodename { get; set; }
    }
}
