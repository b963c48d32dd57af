// Types that this part's files name without a using of their namespace: they stand in other parts
// (the Dordenor.Sdk.Abstractions copies, VellaTix.Sdk.Abstractions, VellaTix.Sdk.Portable, VellaTix.Contracts,
// Dordenor.Belberel.Tiles, Dordenor.Modules.Mobile), as the VellaTix.Sdk.Portable project joins them.
global using AssetType = VellaTix.Sdk.Abstractions.Data.AssetType;
global using PlayButtonType = VellaTix.Sdk.Abstractions.Data.PlayButtonType;
global using PermissionResponse = VellaTix.Sdk.Abstractions.Data.PermissionResponse;
global using BannerLayoutData = VellaTix.Sdk.Portable.Data.BannerLayoutData;
global using ContextMenuItem = Dordenor.Sdk.Abstractions.Models.ContextMenuItem;
global using DeepLinkData = Dordenor.Sdk.Abstractions.Data.DeepLinkData;
global using Proportion = Dordenor.Sdk.Abstractions.Data.Proportion;
global using UserInfo = Dordenor.Sdk.Abstractions.Data.UserInfo;
global using PageOrientationEventArgs = VellaTix.Sdk.Abstractions.Helpers.PageOrientationEventArgs;
global using DeviceDataModel = VellaTix.Sdk.Abstractions.DataModels.DeviceDataModel;
global using NowOnTvChannelDataModel = VellaTix.Sdk.Abstractions.DataModels.NowOnTvChannelDataModel;
global using NowOnTvTileModel = VellaTix.Sdk.Portable.Models.Tiles.NowOnTvTileModel;
global using SectionModel = VellaTix.Sdk.Portable.DataModels.SectionModel;
global using PromoCodeInfo = VellaTix.Sdk.Abstractions.Contracts.Messages.PromoCodeInfo;
global using TilePrice = VellaTix.Sdk.Abstractions.Contracts.Messages.TilePrice;
global using ImageRole = Dordenor.Modules.Mobile.Data.ImageRole;
global using PageConfigItem = VellaTix.Contracts.Configurations.PageConfigItem;
global using RegisterResponse = VellaTix.Contracts.Messages.RegisterResponse;
global using SearchGroupResult = Dordenor.Belberel.Tiles.Messages.SearchGroupResult;
global using SearchResponse = Dordenor.Belberel.Tiles.Messages.SearchResponse;
global using Size = Xamarin.Forms.Size;
global using IBannerLayoutSizeService = VellaTix.Sdk.Abstractions.Services.IBannerLayoutSizeService;
global using IBannerLayoutTemplateMapper = VellaTix.Sdk.Abstractions.Services.IBannerLayoutTemplateMapper;
global using ICurrencyFormatter = VellaTix.Sdk.Abstractions.Services.ICurrencyFormatter;
global using IEpgTileApiConnector = VellaTix.Sdk.Abstractions.Services.IEpgTileApiConnector;
global using IUserManager = VellaTix.Sdk.Abstractions.Services.IUserManager;
global using IUserTransactionsService = VellaTix.Sdk.Abstractions.Services.IUserTransactionsService;
global using IVodService = VellaTix.Sdk.Abstractions.Services.IVodService;
global using IBaseChannelData = VellaTix.Sdk.Abstractions.Models.IBaseChannelData;
global using IFavoriteAssetModel = VellaTix.Sdk.Abstractions.Models.IFavoriteAssetModel;
global using PriceResult = Dordenor.Video.Contracts.Messages.PriceResult;
global using PageContentResult = Dordenor.Video.Contracts.Messages.PageContentResult;
global using MultilanguageFaqUrls = Dordenor.Sdk.Abstractions.Data.MultilanguageFaqUrls;
global using RestrictedContentResult = VellaTix.Sdk.Abstractions.Models.RestrictedContent.RestrictedContentResultEnum;
global using RestrictedContentResultTypes = VellaTix.Sdk.Abstractions.Models.RestrictedContent.RestrictedContentResultEnum;
