/*
 * Request to delete the account of the user given by token on a platform.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class DeleteAccountArgs : IPlatformArgs, IUserArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
    }
}
