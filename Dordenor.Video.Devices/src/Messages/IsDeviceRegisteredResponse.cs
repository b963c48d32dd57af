/*
 * Response whose IsRegistered flag is false unless set.
 */
using Dordenor.Common;

namespace Dordenor.Video.Devices.Messages
{
    public class IsDeviceRegisteredResponse : ServiceResponse
    {
        public bool IsRegistered { get; set; }
    }
}
