/*
 * Supplies AutoMapper profiles with a lazily read tile width from the Xamarin.Forms application
 * resources, and with helpers that fill an asset's cast image from EPG program or VOD data. Both
 * image helpers leave an already set CastImage alone, pick a photo URL and append resize
 * parameters.
 */
using System.Linq;
using Belberel.Sdk.Abstractions.DataModels;
using Belberel.Sdk.Abstractions.Models;
using Belberel.Sdk.Portable.Utils;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Mappers
{
    public class BaseProfile : AutoMapper.Profile
    {
        /// <summary>
        /// Zero means not read yet; a nonzero value is kept for later reads.
        /// </summary>
        protected double collectionTileWidth;

        protected double CollectionTileWidth
        {
            get
            {
                // When the resource is absent the field stays 0, so each later read looks it up
                // again and returns 0 until the resource appears.
                if (collectionTileWidth == 0 )
                {
                    object analyticsCollectionTileWidth;
                    if (Application.Current.Resources != null
                        && Application.Current.Resources.TryGetValue("CollectionTileWidth", out analyticsCollectionTileWidth))
                    {
                        // The stored resource must be a boxed double for this cast to succeed.
                        collectionTileWidth = (double)analyticsCollectionTileWidth ;
                    }
                }
                return collectionTileWidth;
            }
        }

        protected virtual void SetEpgCastImage(ProgramDataModel programDataModel, IPlayAssetModel playAssetModel)
        {
            var imageUrl = string.Empty;
            if (!string.IsNullOrWhiteSpace(playAssetModel.CastImage))
            {
                return;
            }
            // A program airing now uses its channel icon; past or future programs use the first
            // image whose role is photo.
            if (EpgUtil.CheckIfAssetIsCurrent(programDataModel.Start, programDataModel.Stop))
            {
                imageUrl = programDataModel.ChannelIcon;
            }
            else
            {
                
                imageUrl = programDataModel.Images?.FirstOrDefault(i => i.Role == "photo")?.Url;
            }
            // For example "a.jpg" becomes "a.jpg?m=resize&w=300&h=300"; a URL that already
            // contains "?m" is left as it is.
            if(!string.IsNullOrWhiteSpace(imageUrl) && !imageUrl.Contains("?m")) 
            {
                imageUrl += "?m=resize&w=300&h=300";
            }
            playAssetModel.CastImage = imageUrl;
        }
        protected virtual void SetVodCastImage(VodDataModel vodDataModel, IPlayAssetModel playAssetModel)
        {
            var imageUrl = string.Empty;
            if (!string.IsNullOrWhiteSpace(playAssetModel.CastImage))
            {
                return;
            }
            
             // With no images or no photo role the URL is null, and that null is written to
             // CastImage.
             imageUrl = vodDataModel.Images?.FirstOrDefault(i => i.Role == "photo")?.Url;
            if (!string.IsNullOrWhiteSpace(imageUrl) && !imageUrl.Contains("?m"))
            {
                imageUrl += "?m=resize&w=300&h=300";
            }
            playAssetModel.CastImage = imageUrl;
        }
    }
}
