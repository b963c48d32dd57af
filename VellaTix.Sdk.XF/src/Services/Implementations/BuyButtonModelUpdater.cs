/*
 * Decides whether an asset page shows a buy button and what text it carries, using the live asset
 * record, the user's content rights and the cached tile's purchase options. UpdateModelAsync loads
 * the current asset and refetches rights when forced or when none were given. After the refetch it
 * filters products by membership and rewrites the cached tile's per-platform products and minimum
 * price. It then builds the purchasable products and picks one display branch from login state,
 * purchasability and rights. The cached tile is shared state: SetMinimumPrice writes it before
 * UpdateModelAsync reads it again, and helpers derive the discounted price and period text from
 * it.
 */
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase;
using VellaTix.Sdk.Abstractions.Models.ProductPurchase.WebView;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.XF.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CheckContentRightsResponse = VellaTix.Sdk.Abstractions.Contracts.Messages.CheckContentRightsResponse;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class BuyButtonModelUpdater : IBuyButtonModelUpdater
    {
        protected readonly IUserManager userManager;
        protected readonly ICurrencyFormatter currencyFormatter;
        protected readonly IUnpublishedTilesManager unpublishedTilesManager;
        protected readonly IDeviceConfig deviceConfig;
        protected readonly IDevicePlatform devicePlatform;
        protected readonly IStringsService stringsService;
        protected readonly IAppDataContainer<CalleLinAppData> appDataContainer;
        protected readonly IProductBuyDescriptionService productDescriptionService;
        protected readonly IUserTransactionsService userTransactionsService;
        protected readonly ITilesDtoRepository tilesDtoRepository;
        protected readonly ILiveDataDb liveDataDb;
        protected readonly IPaymentServiceNameHandler<TilePrice> paymentServiceNameHandler;
        protected readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        /// <summary>
        /// Fallback currency code passed to the formatter whenever the platform purchase option has
        /// a blank currency.
        /// </summary>
        protected readonly string defaultCurrency;

        public BuyButtonModelUpdater(
            IUserManager userManager,
            ICurrencyFormatter currencyFormatter,
            IUserTransactionsService userTransactionsService,
            ITilesDtoRepository tilesDtoRepository,
            IUnpublishedTilesManager unpublishedTilesManager,
            IDeviceConfig deviceConfig,
            IStringsService stringsService,
            IProductBuyDescriptionService productDescriptionService,
            IAppDataContainer<CalleLinAppData> appDataContainer,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            ISettingsManager settingsManager,
            IDevicePlatform devicePlatform,
            ILiveDataDb liveDataDb,
            IPaymentServiceNameHandler<TilePrice> paymentServiceNameHandler)
        {
            this.currencyFormatter = currencyFormatter;
            this.userManager = userManager;
            this.unpublishedTilesManager = unpublishedTilesManager;
            this.deviceConfig = deviceConfig;
            this.stringsService = stringsService;
            this.userTransactionsService = userTransactionsService;
            this.appDataContainer = appDataContainer;
            this.productDescriptionService = productDescriptionService;
            this.configurationContainer = configurationContainer;
            this.tilesDtoRepository = tilesDtoRepository;
            this.devicePlatform = devicePlatform;
            this.liveDataDb = liveDataDb;
            this.paymentServiceNameHandler = paymentServiceNameHandler;

            // Read once at construction, so a later change to this setting is not seen by this
            // instance.
            this.defaultCurrency = settingsManager.GetSetting("Video.Transactions.DefaultCurrency", "PLN");
        }

        public virtual async Task UpdateModelAsync(AssetPageModel model, CheckContentRightsResponse contentRights, bool forceReload)
        {
            // The pair is disposed at the end of the method; a null from GetCurrentAsset is
            // allowed by using, and the next lines stop on it.
            using var currentAsset = GetCurrentAsset(model);
            var asset = currentAsset?.Item;
            if (asset == null)
            {
                return;
            }

            bool isCanPlay = asset.CanPlay;

            // Movies and events are keyed by their own id, anything else by its channel as "chn."
            // plus the channel id; with no channel data this becomes just "chn.".
            string assetId = asset.AssetType == AssetType.Movie || asset.AssetType == AssetType.Event
                ? asset.Id
                : $"chn.{asset.ChannelLiveData?.Id}";

            string assetCodename = asset.Codename;
            string assetTitle = asset.Title;

            if (unpublishedTilesManager.CheckIfTileUnpublished(asset))
            {
                return;
            }

            // Rights are fetched again only when forced or missing; supplied rights are otherwise
            // used as is, with no filtering or price rewrite.
            if (forceReload || contentRights == null)
            {
                string checkAssetCodeName;
                if (asset.AssetType == AssetType.Movie || asset.AssetType == AssetType.Event)
                {
                    checkAssetCodeName = asset.Codename;
                }
                else
                {
                    // Channel-type assets check rights against the channel's codename, falling
                    // back to the asset's own.
                    checkAssetCodeName = asset.ChannelLiveData?.Codename ?? asset.Codename;
                }

                // Guests get an empty response, so they have no products or play options from the
                // service.
                contentRights = userManager.IsLoggedIn
                    ? await userTransactionsService.CheckContentRightsAsync(checkAssetCodeName)
                    : new CheckContentRightsResponse();

                if (contentRights?.PurchaseOptions?.Products != null)
                {
                    // Filtering must happen before the products are projected below;
                    // SetMinimumPrice runs before the tile is read at the end, so that read sees
                    // the rewritten price.
                    contentRights.PurchaseOptions.Products = FilterProductsForMember(contentRights.PurchaseOptions.Products);
                    SetMinimumPrice(assetId);
                }

                if (contentRights?.PlayOptions?.FirstOrDefault(x => x.IsPreferred)?.TransactionItemId is int transactionItemId)
                {
                    // The preferred play option's transaction item is remembered per checked
                    // codename, overwriting any earlier value.
                    appDataContainer.Data.TransationItemIds[checkAssetCodeName] = transactionItemId;
                }
            }

            PromoCodeInfo promoCodeInfo = null;

            if (!string.IsNullOrWhiteSpace(model.PromoCode) && model.PromoCodeDetails != null)
            {
                promoCodeInfo = new PromoCodeInfo
                {
                    PromoCode = model.PromoCode,
                    PromoCodeDetails = model.PromoCodeDetails
                };
            }

            // This is a deferred LINQ query, so every Any over PurchasableProducts below calls
            // GetProductPurchase again for each product.
            model.PurchasableProducts = contentRights?.PurchaseOptions?.Products?
                .Select(productResult => userTransactionsService.GetProductPurchase(
                    productResult,
                    assetCodename,
                    assetId,
                    assetTitle,
                    configurationContainer.Configuration.DefaultAssetPageKey,
                    promoCodeInfo
                ));

            using var tileDto = tilesDtoRepository.FindTileFromDb(assetId);
            if (tileDto.Item is IMediaContentTileDto mediaTile)
            {
                var purchaseOption = mediaTile.PurchaseOptions?.FirstOrDefault(x => x.PlatformCodename == devicePlatform.PlatformCodename);
                var state = new
                {
                    this.userManager.IsLoggedIn,
                    CanPlay = isCanPlay,
                    PurchaseOption = purchaseOption ?? new TilePurchaseOption(),
                    ContentRights = contentRights ?? new CheckContentRightsResponse()
                };

                // True only in subscription mode when the profile already holds a subscription
                // product; such users are not offered further subscriptions.
                bool isNetflixUser = this.configurationContainer.Configuration.IsNetflixSubscriptionModeEnabled && this.userManager.UserProfile?.Products?.Any(p => p.ProductType == ProductType.Subscription) == true;
                // Because && binds tighter than ||, a valid voucher promo code counts as something
                // to buy even when in-app purchases are disabled.
                bool hasPurchases = this.configurationContainer.Configuration.IsInAppPurchasesEnabled && model.PurchasableProducts?.Any(p => p.ProductType == ProductType.Subscription || p.ProductType == ProductType.Goods) == true
                    || model.PromoCodeDetails?.IsValid == true && model.PromoCodeDetails.Type == PromoCodeDiscountType.Voucher;

                // Logged in, nothing to buy and no right to play: the how-to-watch text is used,
                // and it is empty and the button hidden unless payment info may be shown.
                if (!hasPurchases && state.IsLoggedIn && !state.ContentRights.CanPlay)
                {
                    model.IsBuyButtonVisible = deviceConfig.IsBuyButtonVisibleForHowToWatchVodButton && deviceConfig.IsShowingPaymentInfoAllowed;
                    model.BuyButtonText = deviceConfig.IsShowingPaymentInfoAllowed ? stringsService.Format("sdk.howToWatchVodButton") : string.Empty;
                }
                else if (hasPurchases && !state.IsLoggedIn)
                {
                    // Guest branch: the button needs a known minimum price, and if any
                    // subscription is offered it is also hidden for subscription-mode subscribers.
                    model.IsBuyButtonVisible =
                        model.PurchasableProducts?.Any(p => p.ProductType == ProductType.Subscription) == true
                        ? !isNetflixUser && state.PurchaseOption?.MinimumPrice != null
                        : state.PurchaseOption?.MinimumPrice != null;

                    var voucherPurchaseOption = state.PurchaseOption;
                    var voucherHasTryAndBuy = voucherPurchaseOption?.Products?.Any(p => p.HasTryAndBuy) == true;

                    string voucherBuyAssetPrice = currencyFormatter.Format(GetPriceWithDiscountIfPossible(model, state.PurchaseOption?.MinimumPrice), !string.IsNullOrWhiteSpace(state.PurchaseOption?.Currency) ? state.PurchaseOption?.Currency : defaultCurrency);
                    string voucherBuyAssetRenewablePeriodText = GetDurationText(state?.PurchaseOption);

                    // A voucher wins; otherwise, without try-and-buy, more than one product gives
                    // the extended text and one product gives null; try-and-buy gives its own key.
                    string voucherBuyTextKey = model.PromoCodeDetails?.Type == PromoCodeDiscountType.Voucher ? "sdk.useVoucherButton" :
                        !voucherHasTryAndBuy ? state.PurchaseOption?.Products?.Count > 1 ? "sdk.buyButtonExtended" : null :
                        "sdk.buyButtonTryAndBuy";

                    // A null key means the button shows only the formatted price, for example
                    // "19.99" with no template.
                    model.BuyButtonText = voucherBuyTextKey == null ? voucherBuyAssetPrice : stringsService.Format(voucherBuyTextKey, new { Price = voucherBuyAssetPrice, AssetPrice = voucherBuyAssetPrice, Period = voucherBuyAssetRenewablePeriodText });
                }
                else if (hasPurchases && state.IsLoggedIn && state.ContentRights.CanBuy)
                {
                    // Logged-in buyer branch: hidden only when a subscription is offered and the
                    // user is already a subscription-mode subscriber.
                    model.IsBuyButtonVisible = model.PurchasableProducts?.Any(p => p.ProductType == ProductType.Subscription) != true || !isNetflixUser;
                    // Try-and-buy is active only if the user cannot play yet and the profile's
                    // available try-and-buy codenames overlap the offered try-and-buy products.
                    bool hasActiveTryAndBuy = !state.ContentRights.CanPlay && userManager.UserProfile?.AvailableTryAndBuyProductCodenames?
                        .Intersect(state.ContentRights.PurchaseOptions?.Products?.Where(p => p.HasTryAndBuy)?.Select(p => p.Codename))?.Any() == true;

                    string buyAssetPrice = currencyFormatter.Format(GetPriceWithDiscountIfPossible(model, state.PurchaseOption?.MinimumPrice), !string.IsNullOrWhiteSpace(state.PurchaseOption?.Currency) ? state.PurchaseOption?.Currency : defaultCurrency);
                    // Flattens products into distinct product-and-amount pairs and takes the
                    // cheapest pair; only the ordering of amounts matters here.
                    var productsMinimumPrice = state.PurchaseOption?.Products?.SelectMany(x => x.Prices, (Product, x) => new { Product, x.Amount }).GroupBy(x => new { x.Product, x.Amount }).Select(x => x.Key).OrderBy(x => x.Amount).FirstOrDefault();
                    // Period text is made only for a renewable product whose renewal period is
                    // None, from its duration in whole days divided by average month length: 90
                    // days gives 2.96, rounded to 3.
                    string buyAssetRenewablePeriodText = productsMinimumPrice is { } x && x.Product.IsRenewable && x.Product.RenewalPeriod == RenewalPeriod.None ? productDescriptionService.FormatRenewablePeriod(x.Product.RenewalPeriod, (int)Math.Round(TimeSpan.FromMinutes(x.Product.DurationMinutes).Days / 30.4375)) : string.Empty;

                    // A user who can already play is offered better quality ahead of voucher or
                    // try-and-buy wording.
                    string buyTextKey = state.ContentRights.CanPlay ? "sdk.buyButtonBetterQuality" :
                        model.PromoCodeDetails?.Type == PromoCodeDiscountType.Voucher ? "sdk.useVoucherButton" :
                        !hasActiveTryAndBuy ? state.ContentRights.PurchaseOptions?.Products?.Count > 1 ? "sdk.buyButtonExtended" : null :
                        "sdk.buyButtonTryAndBuy";

                    model.BuyButtonText = buyTextKey == null ? buyAssetPrice : stringsService.Format(buyTextKey, new { Price = buyAssetPrice, AssetPrice = buyAssetPrice, Period = buyAssetRenewablePeriodText });
                }
                else if (appDataContainer.Data.IsPromoCodeProcessing)
                {
                    // While a promo code is being processed the button stays hidden.
                    model.IsBuyButtonVisible = false;
                }
                else
                {
                    // Any remaining combination, such as a guest with nothing to buy, hides the
                    // button.
                    model.IsBuyButtonVisible = false;
                }
            }
        }

        /// <summary>
        /// Returns either null or a pair whose Item is set, so callers need only one null check.
        /// </summary>
        protected RealmItemPair<AssetLiveData> GetCurrentAsset(AssetPageModel model)
        {
            var assetCodename = model.CurrentAssetId;

            if (string.IsNullOrWhiteSpace(assetCodename))
            {
                return null;
            }

            var currentAsset = this.liveDataDb.Find<AssetLiveData>(assetCodename);
            if (currentAsset.Item == null)
            {
                return null;
            }
            return currentAsset;
        }

        /// <summary>
        /// Missing price counts as 0. A discount applies only when the promo code text is non-empty
        /// and details exist; voucher types leave the price unchanged.
        /// </summary>
        private decimal GetPriceWithDiscountIfPossible(AssetPageModel model, decimal? standardPrice)
        {
            decimal buyAssetPriceDecimal = standardPrice.GetValueOrDefault();
            if (!string.IsNullOrEmpty(model.PromoCode))
            {
                var promoCodeDetails = model.PromoCodeDetails;
                if (promoCodeDetails != null)
                {
                    if (promoCodeDetails.Type == PromoCodeDiscountType.Amount)
                    {
                        // Clamped at zero: a 30 amount discount on a price of 20 yields 0, not
                        // -10.
                        buyAssetPriceDecimal = Math.Max(0, buyAssetPriceDecimal - promoCodeDetails.DiscountAmount);
                    }

                    if (promoCodeDetails.Type == PromoCodeDiscountType.Percentage)
                    {
                        // The percentage is scaled by .01 as a double before the cast; 25 percent
                        // of 20 gives 20 - 5 = 15.
                        buyAssetPriceDecimal = Math.Max(0, buyAssetPriceDecimal - buyAssetPriceDecimal * (decimal)(.01 * promoCodeDetails.DiscountPercentage));
                    }
                }
            }

            return buyAssetPriceDecimal;
        }

        /// <summary>
        /// Uses the same cheapest product-and-amount pair selection as the logged-in branch; with
        /// no products the pair is null and the text is empty.
        /// </summary>
        private string GetDurationText(TilePurchaseOption purchaseOption)
        {
            var firstProduct = purchaseOption.Products?.SelectMany(x => x.Prices, (Product, x) => new { Product, x.Amount }).GroupBy(x => new { x.Product, x.Amount }).Select(x => x.Key).OrderBy(x => x.Amount).FirstOrDefault();
            if (firstProduct == null || !firstProduct.Product.IsRenewable || firstProduct.Product.RenewalPeriod != RenewalPeriod.None)
            {
                return string.Empty;
            }
            else
            {
                // A 30-day duration gives 30 / 30.4375 = 0.986, which rounds to 1 month.
                return productDescriptionService.FormatRenewablePeriod(firstProduct.Product.RenewalPeriod, Convert.ToInt32(Math.Round(TimeSpan.FromMinutes(firstProduct.Product.DurationMinutes).Days / 30.4375)));
            }
        }

        /// <summary>
        /// Rewrites the cached tile inside one write transaction; the commit runs even when no
        /// platform option or products were found.
        /// </summary>
        private void SetMinimumPrice(string assetId)
        {
            using var tileDto = tilesDtoRepository.FindTileFromDb(assetId);
            if (!(tileDto.Item is IMediaContentTileDto mediaTile))
            {
                return;
            }

            using var realmTransaction = tileDto.Realm.BeginWrite();
            var purchaseOption = mediaTile.PurchaseOptions.FirstOrDefault(x => x.PlatformCodename == devicePlatform.PlatformCodename);
            if (purchaseOption != null)
            {
                // The kept products are copied into a list with ToList before the collection is
                // cleared, so the refill does not enumerate a collection being emptied.
                var platformProducts = purchaseOption.Products.Where(x => x.PlatformCodename == this.devicePlatform.PlatformCodename).Select(x => x.DeepClone()).ToList();

                if (platformProducts.Any())
                {
                    purchaseOption.Products.Clear();
                    purchaseOption.Products.AddRange(platformProducts);

                    // Prices without an amount count as 0 and so become the minimum.
                    var minimumPrice = platformProducts.SelectMany(x => x.Prices).Select(x => x.Amount.GetValueOrDefault()).Min();

                    // Stored amounts are scaled by 0.01; amounts 1999 and 2999 give a minimum
                    // price of 19.99.
                    purchaseOption.MinimumPrice = minimumPrice * 0.01m;
                }
            }

            realmTransaction.Commit();
        }

        //Filtruje ProductResult wg wartości flagi IsForMembersOnly
        private List<ProductResult> FilterProductsForMember(List<ProductResult> productResults)
        {
            // Membership comes from the profile's attribute via Convert.ToBoolean and defaults to
            // false when the profile, attributes or key are missing.
            bool isMember = false;
            object value = null;
            if (userManager.UserProfile?.Attributes?.TryGetValue("User_IsMember", out value) == true)
            {
                isMember = Convert.ToBoolean(value);
            }

            // Keeps only products whose members-only flag equals the user's status, so members see
            // only members-only products and non-members see only the rest; null input yields
            // null.
            return productResults?
                .Where(x => IsForMember(x.CustomAttributes) == isMember)
                .ToList();
        }

        /// <summary>
        /// Missing attributes or a missing key count as not members-only.
        /// </summary>
        internal static bool IsForMember(Dictionary<string, object> customAttributes)
        {
            bool isForMembersOnly = false;
            object value = null;
            if (customAttributes?.TryGetValue("Product_IsForMembersOnly", out value) == true)
            {
                isForMembersOnly = Convert.ToBoolean(value);
            }

            return isForMembersOnly;
        }
    }
}
