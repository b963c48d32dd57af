/*
 * Distinguishes three kinds of agreement, numbered 0 to 2 in declaration order.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum AgreementType
    {
        Approval,
        Objection,
        Terms
    }
}
