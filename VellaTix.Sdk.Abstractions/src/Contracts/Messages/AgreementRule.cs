namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Each member takes its implicit value from its position, 0 to 2.
    /// </summary>
    public enum AgreementRule
    {
        Optional,
        Required,
        Custom,
        // The newer name of Required.
        Mandatory = Required
    }
}
