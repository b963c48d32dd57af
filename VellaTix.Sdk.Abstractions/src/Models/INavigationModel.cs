/*
 * A navigation target id and whether to start playback automatically.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface INavigationModel
    {
        string Id { get; set; }
        bool AutoPlay { get; set; }
    }
}
