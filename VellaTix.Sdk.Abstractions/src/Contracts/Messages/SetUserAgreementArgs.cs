/*
 * Request data for setting one agreement for the user of UserToken; ChangeDate is nullable and may
 * be left out, while the id and value default to 0 and false.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class SetUserAgreementArgs
    {
        public string UserToken { get; set; }

        public int AgreementDefinitionId { get; set; }

        public bool ValueToSet { get; set; }

        public string Ip { get; set; }

        public bool LogHistory { get; set; }

        public DateTimeOffset? ChangeDate { get; set; }

        public string ChangeComment { get; set; }
    }
}
