/*
 * Batch form of the single-agreement request: the token, Ip, history flag, change date and comment
 * sit once at the top level and are shared by every entry in UserAgreementsToSet.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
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
    /// One entry of the batch, pairing an agreement definition id with the value to set for it.
    /// </summary>
    public class UserAgreementToSet
    {
        public int AgreementDefinitionId { get; set; }

        public bool ValueToSet { get; set; }
    }
}
