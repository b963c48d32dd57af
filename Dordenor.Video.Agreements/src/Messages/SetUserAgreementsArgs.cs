/*
 * The batch request for SetUserAgreements: several definition-id and value pairs for one user
 * token. It shares the IP, history flag, change date and comment fields with the single-item
 * request.
 */
using System;

namespace Dordenor.Video.Agreements.Messages
{
    public class SetUserAgreementsArgs
    {
        public string UserToken { get; set; }
        public UserAgreementToSet[] UserAgreementsToSet { get; set; }
        public string Ip { get; set; }
        public bool LogHistory { get; set; }
        public DateTimeOffset? ChangeDate { get; set; }
        public string ChangeComment { get; set; }
    }

    /// <summary>
    /// One entry of the batch, pairing a definition id with the value to set.
    /// </summary>
    public class UserAgreementToSet
    {
        public int AgreementDefinitionId { get; set; }
        public bool ValueToSet { get; set; }
    }
}
