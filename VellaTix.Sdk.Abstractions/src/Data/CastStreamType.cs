/*
 * Cast stream kind: None 0, Buffered 1, Live 2.
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum CastStreamType : int
    {
        None = 0,
        Buffered = 1,
        Live = 2
    }
}
