/*
 * Request argument contract that carries the platform codename as a string.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public interface IPlatformArgs
    {
        string PlatformCodename { get; set; }
    }
}
