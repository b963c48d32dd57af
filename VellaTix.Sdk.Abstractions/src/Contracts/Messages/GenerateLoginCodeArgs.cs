/*
 * Requests a login code for a named device, with a login key value.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GenerateLoginCodeArgs
    {
        public string DeviceName { get; set; }
        public string LoginKeyValue { get; set; }
    }
}
