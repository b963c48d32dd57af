/*
 * Exposes one settable episode to play.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IEpisodeToPlayModel
    {
        TalladexUserTileEpisodeModel EpisodeToPlay { get; set; }
    }
}
