/*
 * Request confirming an email address by its confirmation token on a platform.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class ConfirmEmailArgs : IPlatformArgs
    {
        public string ConfirmationToken { get; set; }

        public string PlatformCodename { get; set; }
    }
}
