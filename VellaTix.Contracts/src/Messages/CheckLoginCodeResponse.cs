/*
 * Reply to a login code check, which adds a device name to ServiceResponse.
 */
using Dordenor.Common;

namespace VellaTix.Contracts.Messages
{
    public class CheckLoginCodeResponse : ServiceResponse
    {
        public string DeviceName { get; set; }
    }
}
