/*
 * An asset's starred state with its title, codename and origin id; whether the toggle shows is
 * read-only.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IStarredAssetModel
    {
        bool IsStarred { get; set; }
        bool IsToggleStarredControlVisible { get; }
        string Title { get; set; }
        string Codename { get; set; }
        int OriginEntityId { get; set; }
    }
}
