/*
 * Response carrying a CAPSessionInfo from the ContentAccessProvider messages namespace.
 */
using Dordenor.Common;
using Dordenor.ContentAccessProvider.Messages;

namespace Dordenor.Video.Contracts.Messages
{
    public class CreateCapSessionResponse : ServiceResponse
    {
        public CAPSessionInfo CapSesssionInfo { get; set; }
    }
}
