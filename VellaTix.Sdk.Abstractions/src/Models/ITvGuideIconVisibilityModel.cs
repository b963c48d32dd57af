/*
 * Whether the play icon shows in the TV guide.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ITvGuideIconVisibilityModel
    {
        bool IsPlayVisible { get; set; }
    }
}
