/*
 * Names the user by token and the platform by codename for an account deletion.
 */
using Dordenor.Video.Contracts;

namespace VellaTix.Contracts.Messages
{
    public class DeleteUserAccountArgs : IPlatformArgs, IUserArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
    }
}
