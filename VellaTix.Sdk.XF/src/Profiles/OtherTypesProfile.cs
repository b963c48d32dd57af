/*
 * Registers object-to-object mappings for onboarding page content, user agreements and tile
 * episodes, with extra steps where fields need deriving. The agreement and user tile episode maps
 * run a lambda that fills fields from the source or from values already on the destination. The
 * remaining maps are registered without extra steps. Configure must run before any Map call that
 * depends on these pairs.
 */
using System;
using System.Collections.Generic;
using Dordenor.Modules.Mobile.Profiles;
using VellaTix.Sdk.Abstractions.Mapper;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Tiles.Models;
using Dordenor.Video.Contracts.Messages;
using VellaTix.Sdk.Portable.Data;

namespace VellaTix.Sdk.XF.Profiles
{
    public class OtherTypesProfile : TalladexProfileBase, IProfile
    {
        public OtherTypesProfile(
            IMapper mapperService,
            IMapperConfiguration mapperConfiguration,
            IScreenDimensionsManager screenDimensionsManager,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            IDevicePlatform devicePlatform,
            IStringsService stringsService,
            IMetadataService metadataService,
            IDeviceConfig deviceConfig)
            : base(mapperService, mapperConfiguration, screenDimensionsManager,
                  configurationContainer, devicePlatform, stringsService, metadataService, deviceConfig)
        {
        }

        public void Configure()
        {
            CreateMap<PageContentResult, VellaTix.Sdk.XF.Models.OnboardingItemModel>();

            CreateMap<Dordenor.Video.Agreements.Messages.UserAgreementResult, AgreementModel>((src, dest) =>
            {
                // The lambda reads DefinitionRule and DefinitionText from dest, not src, so it
                // relies on those being filled before it runs. A Required rule prefixes the text,
                // for example "Accept terms" becomes "* Accept terms"; any other rule keeps it as
                // is.
                dest.AgreementTranslatedText = (dest.DefinitionRule == Dordenor.Video.Agreements.AgreementRule.Required)
                    ? $"{"* "}{dest.DefinitionText}"
                    : dest.DefinitionText;

                // A null source Value becomes the default of its underlying type rather than being
                // left unset.
                dest.AgreementValue = src.Value.GetValueOrDefault();
            });

            CreateMap<Dordenor.Video.Agreements.Messages.AgreementResult, AgreementModel>((src, dest) =>
            {
                // Same rule as the user agreement map: Required definitions get the "* " prefix.
                dest.AgreementTranslatedText = (dest.DefinitionRule == Dordenor.Video.Agreements.AgreementRule.Required)
                    ? $"{"* "}{dest.DefinitionText}"
                    : dest.DefinitionText;

                dest.AgreementValue = src.Value.GetValueOrDefault();
            });

            CreateMap<Dordenor.Belberel.Tiles.Messages.UserTileEpisode, TalladexUserTileEpisodeModel>((src, dest) =>
            {
                // A missing ProgressPercent or ProgressSeconds becomes 0. Seconds are converted to
                // double, so 90 becomes 90.0.
                dest.WatchingProgress = src.ProgressPercent.GetValueOrDefault();
                dest.ProgressSeconds = Convert.ToDouble(src.ProgressSeconds.GetValueOrDefault());
                dest.HasBeenWatched = src.IsWatched;
            });

            // Episodes map both ways between the SDK model and the TileEpisode type, and from the
            // stored data model.
            CreateMap<VellaTix.Sdk.Abstractions.Models.TalladexUserTileEpisodeModel, Dordenor.Belberel.Tiles.Denormalization.TileEpisode>();
            CreateMap<Dordenor.Belberel.Tiles.Denormalization.TileEpisode, VellaTix.Sdk.Abstractions.Models.TalladexUserTileEpisodeModel>();
            CreateMap<VellaTix.Sdk.Abstractions.DataModels.TileEpisodeDataModel, VellaTix.Sdk.Abstractions.Models.TalladexUserTileEpisodeModel>();
        }
    }
}
