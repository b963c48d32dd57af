/*
 * An asset's favorite state with its title and codename; whether the toggle shows is read-only.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IFavoriteAssetModel
    {
        bool IsFavorite { get; set; }
        bool IsToggleFavoritesControlVisible { get; }
        string Title { get; set; }
        string Codename { get; set; }
    }
}
