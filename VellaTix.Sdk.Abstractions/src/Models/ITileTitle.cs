/*
 * Title, subtitle and combined title, each set separately.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ITileTitle
    {
        string Title { get; set; }
        string Subtitle { get; set; }
        string TitleWithSubtitle { get; set; }
    }
}
