/*
 * The request for SetUserAgreement: one definition id and the value to set for a user token, with
 * an IP, a history flag, an optional change date and a comment.
 */
using System;

namespace Dordenor.Video.Agreements.Messages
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
