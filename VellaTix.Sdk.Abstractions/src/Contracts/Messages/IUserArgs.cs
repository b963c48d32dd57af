/*
 * Request argument contract that carries the user's token as a string.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public interface IUserArgs
    {
        string Token { get; set; }
    }
}
