/*
 * A settable flag for whether a guest may play.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ICanGuestPlay
    {
        bool CanGuestPlay { get; set; }
    }
}
