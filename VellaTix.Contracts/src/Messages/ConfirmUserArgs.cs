/*
 * Carries a confirmation token and a platform codename for a user confirmation request.
 */
using Dordenor.Video.Contracts;

namespace VellaTix.Contracts.Messages
{
    public class ConfirmUserArgs : IPlatformArgs
    {
        public string PlatformCodename { get; set; }
        public string ConfirmationToken { get; set; }
    }
}
