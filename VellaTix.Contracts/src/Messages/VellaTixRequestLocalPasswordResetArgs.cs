/*
 * Asks for a local password reset by email on a given platform.
 */
using Dordenor.Video.Contracts;

namespace VellaTix.Contracts.Messages
{
    public class VellaTixRequestLocalPasswordResetArgs : IPlatformArgs
    {
        public string Email { get; set; }
        public string PlatformCodename { get; set; }
    }
}
