namespace Alrito.Play.XF.Services.Implementations
{
    using VellaTix.Sdk.Abstractions.DataModels;
    using VellaTix.Sdk.Abstractions.Models;
    using VellaTix.Sdk.Abstractions.Services;
    using System.Collections.Generic;

    /// <summary>
    /// Decorator over the inner metadata service: every member forwards to it except MapGenre,
    /// which suppresses genre labels.
    /// </summary>
    public class AlritoMetadataService : IMetadataService
    {
        private readonly IMetadataService metadataService;

        /// <summary>
        /// The injected service must be a different implementation than this one. Registering this
        /// class as its own dependency would recurse.
        /// </summary>
        public AlritoMetadataService(IMetadataService metadataService)
        {
            this.metadataService = metadataService;
        }

        public IEnumerable<string> GetGenreCodenames(IEnumerable<CategoryDataModel> categories)
        {
            return this.metadataService.GetGenreCodenames(categories);
        }

        public ImageDataModel GetMainImage(IEnumerable<ImageDataModel> images, params string[] rolesToSearchFor)
        {
            return this.metadataService.GetMainImage(images, rolesToSearchFor);
        }

        public string MapGenre(IEnumerable<CategoryDataModel> categories, bool mapOnlyMain = false)
        {
            // Always returns empty regardless of the categories, so tiles show no genre text.
            // GetGenreCodenames still forwards, so genre codenames remain available elsewhere.
            return string.Empty;
        }

        public void SetEpgTileTitleDescription(ITileMetadataSeries tileMetadata)
        {
            this.metadataService.SetEpgTileTitleDescription(tileMetadata);
        }

        public void SetFreeAccessType(List<TilePurchaseOptionDataModel> purchaseOptions, ITileFreeAccessMode tileAvailability)
        {
            this.metadataService.SetFreeAccessType(purchaseOptions, tileAvailability);
        }

        public void SetSeriesTileTitleDescription(ITileMetadataSeries tileMetadata)
        {
            this.metadataService.SetSeriesTileTitleDescription(tileMetadata);
        }

        public void SetTileTitle(ITileTitle tileTitle)
        {
            this.metadataService.SetTileTitle(tileTitle);
        }

        public void SetVodTileTitleDescription(ITileMetadataSeries tileMetadata)
        {
            this.metadataService.SetVodTileTitleDescription(tileMetadata);
        }
    }
}
