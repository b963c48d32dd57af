/*
 * Reply carrying a generated login code together with its login key.
 */
using Dordenor.Common;

namespace VellaTix.Contracts.Messages
{
    public class GenerateLoginCodeResponse : ServiceResponse
    {
        public string LoginCode { get; set; }
        public string LoginKey { get; set; }
    }
}
