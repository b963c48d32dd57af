/*
 * Result of a login code check, adding the device name it reports.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class CheckLoginCodeResponse : ServiceResponse
    {
        public string DeviceName { get; set; }
    }
}
