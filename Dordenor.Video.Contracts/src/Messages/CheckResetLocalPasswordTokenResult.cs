/*
 * Result of a reset token check that carries an email alongside the ServiceResultBase outcome.
 */
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class CheckResetLocalPasswordTokenResult : ServiceResultBase
    {
        public string Email { get; set; }
    }
}
