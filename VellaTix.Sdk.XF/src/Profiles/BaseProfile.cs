/*
 * Gives profiles shared helpers that pick a metadata image URL for EPG programs, VOD items and
 * series, and write it to a play asset model. Each helper returns early when the model already has
 * a non-blank image. Otherwise it chooses a URL and appends a 300 by 300 server resize query
 * before storing it.
 */
using System;
using System.Linq;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Mapper;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Mapper;
using VellaTix.Sdk.XF.Models;
using VellaTixProfile = Dordenor.Sdk.Portable.Mapper.Profile;

namespace VellaTix.Sdk.XF.Profiles
{
    public abstract class BaseProfile : VellaTixProfile
    {
        protected BaseProfile(IMapper mapperService, IMapperConfiguration mapperConfiguration) : base(mapperService, mapperConfiguration)
        {
        }

        protected virtual void SetEpgMetadataImage(ProgramDataModel programDataModel, IPlayAssetModel playAssetModel)
        {
            var metaDataImage = string.Empty;

            // An image set earlier, for example by another map, wins over anything derived here.
            if(!string.IsNullOrWhiteSpace(playAssetModel.MetadataImage))
            {
                return;
            }

            // A program airing now uses its channel icon. Any other program uses the first image
            // whose role is "photo".
            if (Portable.Utils.EpgUtil.CheckIfAssetIsCurrent(programDataModel.Start, programDataModel.Stop))
            {
                metaDataImage = programDataModel.ChannelIcon;
            }
            else
            {
                metaDataImage = programDataModel.Images?.FirstOrDefault(i => i.Role == "photo")?.Url;
            }

            // The query is appended only when the URL is not blank and does not already contain
            // "?m". For example, ".../a.jpg" becomes ".../a.jpg?m=resize&w=300&h=300".
            if (!string.IsNullOrWhiteSpace(metaDataImage) && !metaDataImage.Contains("?m"))
            {
                metaDataImage += "?m=resize&w=300&h=300";
            }

            // When no photo image exists, this stores null rather than an empty string.
            playAssetModel.MetadataImage = metaDataImage;
        }

        protected virtual void SetVodMetadataImage(VodDataModel vodDataModel, IPlayAssetModel playAssetModel)
        {
            var metaDataImage = string.Empty;

            if (!string.IsNullOrWhiteSpace(playAssetModel.MetadataImage))
            {
                return;
            }

            // VOD items have no current-airing case, so only the first image with the "photo" role
            // is used.
            metaDataImage = vodDataModel.Images?.FirstOrDefault(i => i.Role == "photo")?.Url;

            if (!string.IsNullOrWhiteSpace(metaDataImage) && !metaDataImage.Contains("?m"))
            {
                metaDataImage += "?m=resize&w=300&h=300";
            }

            playAssetModel.MetadataImage = metaDataImage;
        }

        protected virtual void SetSeriesMetadataImage(SeriesDataModel seriesDataModel, IPlayAssetModel playAssetModel)
        {
            var metaDataImage = string.Empty;

            if (!string.IsNullOrWhiteSpace(playAssetModel.MetadataImage))
            {
                return;
            }

            // Series follow the same rule as VOD: the first image with the "photo" role, resized
            // unless it already carries a "?m" query.
            metaDataImage = seriesDataModel.Images?.FirstOrDefault(i => i.Role == "photo")?.Url;

            if (!string.IsNullOrWhiteSpace(metaDataImage) && !metaDataImage.Contains("?m"))
            {
                metaDataImage += "?m=resize&w=300&h=300";
            }

            playAssetModel.MetadataImage = metaDataImage;
        }
    }
}
