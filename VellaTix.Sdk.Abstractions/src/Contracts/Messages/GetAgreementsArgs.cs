/*
 * Requests the agreements of one group codename.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetAgreementsArgs
    {
        public string GroupCodename { get; set; }
    }
}
