/*
 * A settable flag for whether an item has been watched.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IHasBeenWatched
    {
        bool HasBeenWatched { get; set; }
    }
}
