/*
 * A playable tile's codename and its watched flag.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ITileWithPlayableContent
    {
        string Codename { get; set; }
        bool IsWatched { get; set; }
    }
}
