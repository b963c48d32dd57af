/*
 * Registers AutoMapper maps from onboarding page content, device records and two kinds of
 * agreement results to view models, using the strings service held by the base profile. The maps
 * exist only once Configure has run. Device mapping formats the creation date as day.month.year
 * with time, then uses AfterMap to replace the device type with a label and to build a description
 * from it. Both agreement maps mark mandatory definitions with an asterisk and turn a missing
 * value into false.
 */
using AutoMapper;
using Dordenor.Sdk.Abstractions.Callbacks;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Portable.ViewModels;
using Dordenor.Video.Agreements;
using Dordenor.Video.Agreements.Messages;
using Dordenor.Video.Contracts.Messages;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.ViewModels;
using Belberel.Sdk.Abstractions.Data;
using Belberel.Sdk.Abstractions.DataModels;
using Belberel.Sdk.Abstractions.Models;
using Belberel.Sdk.Portable.Data;
using System;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Mappers
{
    public class OtherTypesProfile : TalladexProfileBase
    {
        public OtherTypesProfile(IScreenDimensionsManager screenDimensionsManager,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            IDevicePlatform devicePlatform,
            IStringsService stringsService)
            : base(screenDimensionsManager, configurationContainer, devicePlatform, stringsService)
        { }

        public override void Configure()
        {
            CreateMap<PageContentResult, OnboardingItemModel>();

            CreateMap<DeviceDataModel, DeviceModel>()
                    .ForMember(d => d.RegistrationDate, options => options.MapFrom(s => s.CreateDate.ToString("dd.MM.yyyy, HH:mm")))
                    .AfterMap((src, dest) =>
                    {
                        // The switch reads the source enum, and the localized label overwrites
                        // whatever member mapping wrote to dest.DeviceType; an unmatched type
                        // falls back to the plain name of DeviceType.Other, which is not
                        // localized.
                        switch (src.DeviceType)
                        {
                            case DeviceType.Computer:
                                dest.DeviceType = stringsService.Format("sdk.personalComputer");
                                break;
                            case DeviceType.Phone:
                                dest.DeviceType = stringsService.Format("sdk.smartphone");
                                break;
                            case DeviceType.Tablet:
                                dest.DeviceType = stringsService.Format("sdk.tablet");
                                break;
                            default:
                                dest.DeviceType = DeviceType.Other.ToString();
                                break;
                        }
                        // This must stay after the switch because it reads the label just
                        // assigned; for example, label L, name "X" and OS "Y" give "L X, Y".
                        dest.DeviceDescription = $"{dest.DeviceType} {dest.Name}, {dest.OperatingSystem}";
                    });

            CreateMap<UserAgreementResult, AgreementModel>()
                .AfterMap((src, dest) =>
                    {
                        // This reads dest fields, relying on AfterMap running after member mapping
                        // has copied DefinitionRule and DefinitionText from the source.
                        dest.AgreementTranslatedText = dest.DefinitionRule == AgreementRule.Mandatory
                            ? "* " + dest.DefinitionText
                            : dest.DefinitionText;
                        // A null source value becomes false, so the flag is never left unset.
                        dest.AgreementValue = src.Value ?? false;
                    });

            // This repeats the UserAgreementResult post-processing, so edits to either map should
            // be mirrored in the other.
            CreateMap<AgreementResult, AgreementModel>()
                .AfterMap((src, dest) =>
                    {
                        dest.AgreementTranslatedText = dest.DefinitionRule == AgreementRule.Mandatory
                            ? "* " + dest.DefinitionText
                            : dest.DefinitionText;
                        dest.AgreementValue = src.Value ?? false;
                    });
        }
    }
}
