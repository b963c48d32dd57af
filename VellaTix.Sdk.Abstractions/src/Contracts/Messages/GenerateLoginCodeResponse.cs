/*
 * Returns a generated login code together with its login key.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GenerateLoginCodeResponse : ServiceResponse
    {
        public string LoginCode { get; set; }
        public string LoginKey { get; set; }
    }
}
