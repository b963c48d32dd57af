/*
 * Stream kind: live, VOD or unknown, with Live as the default 0.
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum StreamType
    {
        Live,
        Vod,
        Unknown
    }
}
