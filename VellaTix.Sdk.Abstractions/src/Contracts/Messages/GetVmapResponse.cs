/*
 * Response carrying the VMAP document as a raw XML string.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetVmapResponse : ServiceResponse
    {
        public string VmapXml { get; set; }
    }
}
