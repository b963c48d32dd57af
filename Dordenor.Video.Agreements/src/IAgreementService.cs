/*
 * Declares the agreement service contract: four operations, each pairing its own args message with
 * its own response message, plus the two enums that classify an agreement definition by type and
 * by rule.
 */
using Dordenor.Video.Agreements.Messages;

namespace Dordenor.Video.Agreements
{
    public enum AgreementType
    {
        Approval,
        Objection,
        Terms
    }

    public enum AgreementRule
    {
        Optional,
        Required,
        Custom
    }

    public interface IAgreementService
    {
        SetUserAgreementResponse SetUserAgreement(SetUserAgreementArgs args);

        SetUserAgreementsResponse SetUserAgreements(SetUserAgreementsArgs args);
        
        GetUserAgreementsResponse GetUserAgreements(GetUserAgreementsArgs args);

        GetAgreementsResponse GetAgreements(GetAgreementsArgs args);
    }
}
