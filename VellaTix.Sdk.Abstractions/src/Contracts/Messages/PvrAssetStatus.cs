/*
 * Processing state of a PVR asset: New 0, Pending 1, Ready 2, Failed 3.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum PvrAssetStatus
    {
        New,
        Pending,
        Ready,
        Failed
    }
}
