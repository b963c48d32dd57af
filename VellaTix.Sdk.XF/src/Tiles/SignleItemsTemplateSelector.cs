/*
 * Gives a Xamarin.Forms list or carousel a DataTemplate chosen by which selector subclass the view
 * uses, never by the item itself. SingleItemTemplateSelector holds a protected dictionary from
 * template name to template, and each subclass constructor adds one entry whose key comes either
 * from nameof on the cell type or from a literal string. Xamarin.Forms calls OnSelectTemplate,
 * which forwards to OnSelectKeyedTemplate and keeps only the template, while OnSelectKeyedTemplate
 * hands back the name too. GetAllDataTemplates exposes the same dictionary, so the entry must be
 * in place by the end of construction, before any selection call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.XF.Definitions;
using VellaTix.Sdk.XF.Tiles.RealmViewCells;
using VellaTix.Sdk.XF.Tiles.ViewCells;
using BannerCategoriesCell = VellaTix.Sdk.XF.Tiles.RealmViewCells.BannerCategoriesCell;
using BannerListCell = VellaTix.Sdk.XF.Tiles.RealmViewCells.BannerListCell;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles
{
    /// <summary>
    /// Base for selectors that always show one fixed layout: a subclass adds exactly one entry to
    /// DataTemplates in its constructor, and every item gets that entry whatever it is.
    /// </summary>
    public abstract class SingleItemTemplateSelector : DataTemplateSelector, IDataTemplateSelectorManager
    {
        /// <summary>
        /// One dictionary per selector instance. It is filled only by the subclass constructor, and
        /// after that only read. Readonly fixes the reference, not the contents, so anything that
        /// changes the dictionary changes every later selection.
        /// </summary>
        protected readonly Dictionary<string, DataTemplate> DataTemplates = new Dictionary<string, DataTemplate>();

        /// <summary>
        /// The base constructor runs before the subclass body, so the dictionary exists but is
        /// empty until the subclass adds its single entry.
        /// </summary>
        protected SingleItemTemplateSelector()
        {
        }

        /// <summary>
        /// The container argument is not used, and the name half of the tuple is dropped, so this
        /// path and the keyed path always yield the same template.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) => OnSelectKeyedTemplate(item).Item2;

        /// <summary>
        /// The item is ignored. With more than one entry the choice rests on dictionary enumeration
        /// order, so subclasses keep to a single entry.
        /// </summary>
        public (string, DataTemplate) OnSelectKeyedTemplate(Object item)
        {
            // On an empty dictionary FirstOrDefault yields a pair of nulls, so the name check
            // below catches a subclass that registered nothing; the (null, null) pair is still
            // returned after logging.
            var (templateName, template) = DataTemplates.FirstOrDefault();
            // IsNullOrWhiteSpace also treats a blank or whitespace key as missing. Every subclass
            // here registers a non-empty name, so the check fires only when the dictionary is
            // empty.
            if (string.IsNullOrWhiteSpace(templateName))
                Logger.Break("This shouldn't happen!");

            return (templateName, template);
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so for these selectors it holds one pair, for
        /// example "BannerList" mapped to the template for BannerListCell.
        /// </summary>
        public IDictionary<string, DataTemplate> GetAllDataTemplates() => DataTemplates;
    }

    public class CarouselMixSmallTemplateSelector : SingleItemTemplateSelector
    {
        public CarouselMixSmallTemplateSelector()
        {
            // nameof(AssetMixSmall) yields the string "AssetMixSmall", so the key follows the
            // class name if the cell type is renamed. The indexer overwrites an existing key
            // instead of throwing, so assigning twice still leaves a single entry.
            DataTemplates[nameof(AssetMixSmall)] = new DataTemplate(typeof(AssetMixSmall));
        }
    }   
    
    public class CarouselMixMediumTemplateSelector : SingleItemTemplateSelector
    {
        public CarouselMixMediumTemplateSelector()
        {
            // Same pattern as the small selector: the key is the cell type's name,
            // "AssetMixMedium".
            DataTemplates[nameof(AssetMixMedium)] = new DataTemplate(typeof(AssetMixMedium));
        }
    }   
    
    public class CarouselMixLargeTemplateSelector : SingleItemTemplateSelector
    {
        public CarouselMixLargeTemplateSelector()
        {
            DataTemplates[nameof(AssetMixLarge)] = new DataTemplate(typeof(AssetMixLarge));
        }
    }
    
    public class CarouselMixXLargeTemplateSelector : SingleItemTemplateSelector
    {
        public CarouselMixXLargeTemplateSelector()
        {
            DataTemplates[nameof(AssetMixXLarge)] = new DataTemplate(typeof(AssetMixXLarge));
        }
    }   
    
    public class CarouselPhotoSmallTemplateSelector : SingleItemTemplateSelector
    {
        public CarouselPhotoSmallTemplateSelector()
        {
            // The photo family repeats the mix pattern, one size per selector, with keys
            // "AssetPhotoSmall" through "AssetPhotoXLarge".
            DataTemplates[nameof(AssetPhotoSmall)] = new DataTemplate(typeof(AssetPhotoSmall));
        }
    }  
    
    public class CarouselPhotoMediumTemplateSelector : SingleItemTemplateSelector
    {
        public CarouselPhotoMediumTemplateSelector()
        {
            DataTemplates[nameof(AssetPhotoMedium)] = new DataTemplate(typeof(AssetPhotoMedium));
        }
    }
    
    public class CarouselNowOnTvRecommendationCellSelector : SingleItemTemplateSelector
    {
        public CarouselNowOnTvRecommendationCellSelector()
        {
            // The key differs from the cell class name, so anything that looks templates up by key
            // must use this string, not nameof(NowOnTvRecommendationCell).
            DataTemplates["NowOnTvRecommendationListCell"] = new DataTemplate(typeof(NowOnTvRecommendationCell));
        }
    }

    public class CarouselPhotoLargeTemplateSelector : SingleItemTemplateSelector
    {
        public CarouselPhotoLargeTemplateSelector()
        {
            DataTemplates[nameof(AssetPhotoLarge)] = new DataTemplate(typeof(AssetPhotoLarge));
        }
    }
    
    public class CarouselPhotoXLargeTemplateSelector : SingleItemTemplateSelector
    {
        public CarouselPhotoXLargeTemplateSelector()
        {
            DataTemplates[nameof(AssetPhotoXLarge)] = new DataTemplate(typeof(AssetPhotoXLarge));
        }
    }
    
    public class CarouselPosterSmallTemplateSelector : SingleItemTemplateSelector
    {
        public CarouselPosterSmallTemplateSelector()
        {
            // The poster family follows the same pattern, and its keys match the cell type names
            // exactly.
            DataTemplates[nameof(AssetPosterSmall)] = new DataTemplate(typeof(AssetPosterSmall));
        }
    }    
    public class CarouselPosterMediumTemplateSelector : SingleItemTemplateSelector
    {
        public CarouselPosterMediumTemplateSelector()
        {
            DataTemplates[nameof(AssetPosterMedium)] = new DataTemplate(typeof(AssetPosterMedium));
        }
    }
    
    public class CarouselPosterLargeTemplateSelector : SingleItemTemplateSelector
    {
        public CarouselPosterLargeTemplateSelector()
        {
            DataTemplates[nameof(AssetPosterLarge)] = new DataTemplate(typeof(AssetPosterLarge));
        }
    }
    
    public class CarouselPosterXLargeTemplateSelector : SingleItemTemplateSelector
    {
        public CarouselPosterXLargeTemplateSelector()
        {
            DataTemplates[nameof(AssetPosterXLarge)] = new DataTemplate(typeof(AssetPosterXLarge));
        }
    }

    public class BannerExtravaganzaTemplateSelector : SingleItemTemplateSelector
    {
        public BannerExtravaganzaTemplateSelector()
        {
            // Banner and collection keys are hand-written strings; they must stay unique among
            // selectors whose templates are gathered together through GetAllDataTemplates.
            DataTemplates["BannerExtravaganza"] = new DataTemplate(typeof(BannerExtravaganzaCell));
        }
    }

    public class NowOnTvCarouselTemplateSelector : SingleItemTemplateSelector
    {
        public NowOnTvCarouselTemplateSelector()
        {
            // The key is spelled as written here, and lookups by key must match it exactly.
            DataTemplates["NowOnTvListOfListslCell"] = new DataTemplate(typeof(NowOnTvListOfListsCell));
        }
    }

    public class BannerCategoriesTemplateSelector : SingleItemTemplateSelector
    {
        public BannerCategoriesTemplateSelector()
        {
            // BannerCategoriesCell here is the RealmViewCells type, picked by the using alias at
            // the top of the file.
            DataTemplates["BannerCategories"] = new DataTemplate(typeof(BannerCategoriesCell));
        }
    }

    public class BannerListTemplateSelector : SingleItemTemplateSelector
    {
        public BannerListTemplateSelector()
        {
            // BannerListCell resolves through its using alias to the RealmViewCells type.
            DataTemplates["BannerList"] = new DataTemplate(typeof(BannerListCell));
        }
    }

    public class BannerPhotoTemplateSelector : SingleItemTemplateSelector
    {
        public BannerPhotoTemplateSelector()
        {
            // Banner keys are the cell class name without its Cell suffix, for example
            // "BannerPhoto" for BannerPhotoCell, so lookups by key must leave that suffix off.
            DataTemplates["BannerPhoto"] = new DataTemplate(typeof(BannerPhotoCell));
        }
    }

    public class BannerPanoramaTemplateSelector : SingleItemTemplateSelector
    {
        public BannerPanoramaTemplateSelector()
        {
            DataTemplates["BannerPanorama"] = new DataTemplate(typeof(BannerPanoramaCell));
        }
    }

    public class BannerListLargeTemplateSelector : SingleItemTemplateSelector
    {
        public BannerListLargeTemplateSelector()
        {
            // "BannerListLarge" and "BannerList" are distinct keys, so both templates can sit side
            // by side in a merged collection.
            DataTemplates["BannerListLarge"] = new DataTemplate(typeof(BannerListLargeCell));
        }
    }

    public class BannerScalableTemplateSelector : SingleItemTemplateSelector
    {
        public BannerScalableTemplateSelector()
        {
            DataTemplates["BannerScalable"] = new DataTemplate(typeof(BannerScalableCell));
        }
    }

    public class AssetPosterCollectionTemplateSelector : SingleItemTemplateSelector
    {
        public AssetPosterCollectionTemplateSelector()
        {
            // Collection keys also drop the Cell suffix: "AssetPosterCollection" maps to
            // AssetPosterCollectionCell.
            DataTemplates["AssetPosterCollection"] = new DataTemplate(typeof(AssetPosterCollectionCell));
        }
    }

    public class AssetMixCollectionTemplateSelector : SingleItemTemplateSelector
    {
        public AssetMixCollectionTemplateSelector()
        {
            DataTemplates["AssetMixCollection"] = new DataTemplate(typeof(AssetMixCollectionCell));
        }
    }

    public class AssetPhotoCollectionTemplateSelector : SingleItemTemplateSelector
    {
        public AssetPhotoCollectionTemplateSelector()
        {
            DataTemplates["AssetPhotoCollection"] = new DataTemplate(typeof(AssetPhotoCollectionCell));
        }
    }
    
    public class SearchChannelsTemplateSelector : SingleItemTemplateSelector
    {
        public SearchChannelsTemplateSelector()
        {
            // The key is plural while the cell type is singular ("SearchChannels" versus
            // SearchChannelCell), so it cannot be derived from the type name.
            DataTemplates["SearchChannels"] = new DataTemplate(typeof(SearchChannelCell));
        }
    }

    public class MorePageTemplateSelector : SingleItemTemplateSelector
    {
        public MorePageTemplateSelector()
        {
            // The key "MorePageItems" differs from MorePageItemCell, so it has to be used exactly
            // as written.
            DataTemplates["MorePageItems"] = new DataTemplate(typeof(MorePageItemCell));
        }
    }
    
    public class CarouselRecordingTemplateSelector : SingleItemTemplateSelector
    {
        public CarouselRecordingTemplateSelector()
        {
            // nameof gives "RecordingCell", so unlike the banner keys this one keeps the Cell
            // suffix.
            DataTemplates[nameof(RecordingCell)] = new DataTemplate(typeof(RecordingCell));
        }
    }
    
    public class CarouselPhotoRecommendedTemplateSelector : SingleItemTemplateSelector
    {
        public CarouselPhotoRecommendedTemplateSelector()
        {
            // The key is "AssetPhotoRecommended", which follows the photo naming used by the size
            // selectors above.
            DataTemplates[nameof(AssetPhotoRecommended)] = new DataTemplate(typeof(AssetPhotoRecommended));
        }
    }
    
    public class CarouselPosterRecommendedTemplateSelector : SingleItemTemplateSelector
    {
        public CarouselPosterRecommendedTemplateSelector()
        {
            // The key is "AssetPosterRecommended". It stays distinct from the photo-recommended
            // key, so the two can coexist wherever templates are gathered by name.
            DataTemplates[nameof(AssetPosterRecommended)] = new DataTemplate(typeof(AssetPosterRecommended));
        }
    }
}
