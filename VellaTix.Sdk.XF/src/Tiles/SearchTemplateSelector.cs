/*
 * Chooses a search-results cell: carousel tiles map to a tag, channel or self-named template, and
 * asset tiles map to a photo or poster cell by asset type. Misses are logged through Logger.Break
 * and return the key with a null template instead of throwing.
 */
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.Definitions;
using VellaTix.Sdk.XF.Tiles.RealmViewCells;
using VellaTix.Sdk.XF.Tiles.ViewCells;
using VellaTix.Sdk.XF.Tiles.ViewCells.SearchTags;
using SearchTagsContainerCell = VellaTix.Sdk.XF.Tiles.ViewCells.SearchTags.SearchTagsContainerCell;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles
{
    public class SearchTemplateSelector : DataTemplateSelector, IDataTemplateSelectorManager
    {
        private readonly Dictionary<string, DataTemplate> dataTemplates = new Dictionary<string, DataTemplate>
        {
            ["CarouselSearchPhotoMedium"] = new DataTemplate(typeof(SearchCarouselPhotoMedium)),
            ["CarouselSearchPosterMedium"] = new DataTemplate(typeof(SearchCarouselPosterMedium)),
            ["CarouselSearchChannels"] = new DataTemplate(typeof(SearchChannelsContainer)),
            ["CarouselSearchTag"] = new DataTemplate(typeof(SearchTagsContainerCell)),
            ["AssetPhotoMedium"] = new DataTemplate(typeof(AssetPhotoMedium)),
            ["AssetPosterMedium"] = new DataTemplate(typeof(AssetPosterMedium))
        };

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) => OnSelectKeyedTemplate(item).Item2;

        public (string Key, DataTemplate Value) OnSelectKeyedTemplate(object item)
        {
            string key = "CarouselAssetPhotoMedium";
            // The order sets precedence for carousel tiles: any tags select the tag container even
            // when channels are present. With neither, the tile's own TemplateSelectorKey must
            // name one of the six table entries to resolve.
            if (item is SearchCarouselLiveData tile)
            {
                if (tile.Tags.Any())
                {
                    key = "CarouselSearchTag";
                }
                else if (tile.Channels.Any())
                {
                    key = "CarouselSearchChannels";
                }
                else
                {
                    key = tile.TemplateSelectorKey;
                }
            }
            else if (item is AssetLiveData dropDownTile)
            {
                // The comparison is case-sensitive, so an asset of type "prg" gets the photo cell,
                // while "PRG" or any other type gets the poster cell.
                if (dropDownTile.Type.Equals("prg"))
                {
                    key = "AssetPhotoMedium";
                }
                else
                {
                    key = "AssetPosterMedium";
                }
            }

            // A null key, as from a null TemplateSelectorKey, would make TryGetValue throw, so it
            // is swapped for an empty string, which has no entry and takes the logged-miss path.
            if (!dataTemplates.TryGetValue(key ?? string.Empty, out var datatemplate))
            {
                Logger.Break("This shouldn't happen!");
            }

            return (key, datatemplate);
        }

        public IDictionary<string, DataTemplate> GetAllDataTemplates() => dataTemplates;
    }
}
