namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Response for use a free code
    /// </summary>
    public class UseFreeCodeResult : ServiceResponse
    {
    }
}
