using System.Collections.Generic;
using System.Reactive.Subjects;
using Realms;
using PropertyChanged;

namespace VellaTix.Sdk.Abstractions.LiveData
{
    /// <summary>Carousel in seearch page</summary>
    [Preserve(AllMembers = true)]
    public class SearchCarouselLiveData : EmbeddedObject, ICarouselLiveData
    {
        #region Dimensions

        /// <summary>Tile height</summary>
        [DoNotNotify] public double TileHeight {get;set;}

        /// <summary>Tile width</summary>
        [DoNotNotify] public double TileWidth {get;set;}
        #endregion

        /// <summary>Is arrow for tags visible</summary>
        [DoNotNotify] public bool IsSubheaderArrowVisible { get; set; }

        #region General data
        /// <summary>Carousel HeaderText</summary>
        [DoNotNotify] public string HeaderText { get; set; }

        /// <summary>List of Assets</summary>
        public IList<AssetLiveData> Items { get; }

        /// <summary>List of Channels></summary>
        public IList<AssetLiveData> Channels { get; }
        #endregion

        #region TV Search page

        /// <summary>List of Tags</summary>
        public IList<SearchTagTileModel> Tags { get; }

        /// <summary>Key for tile selector</summary>
        [DoNotNotify] public string TemplateSelectorKey { get; set; }

        /// <summary>Parameter for tiles - query</summary>
        public IList<string> TilesArgs { get; }

        /// <summary>Parameter for tile destinations - page name</summary>
        [DoNotNotify] public string DestinationPage { get; set; }

        /// <summary>Id of tiles to reject</summary>
        public IList<string> TileIds { get; }
        #endregion
    }
}
