/*
 * Account deletion request giving the user by token and the platform by codename.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class DeleteAccountArgs : IPlatformArgs, IUserArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
    }
}
