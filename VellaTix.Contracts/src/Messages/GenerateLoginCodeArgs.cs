/*
 * Request to generate a login code, carrying a device name and a login key value.
 */
namespace VellaTix.Contracts.Messages
{
    public class GenerateLoginCodeArgs
    {
        public string DeviceName { get; set; }
        public string LoginKeyValue { get; set; }
    }
}
