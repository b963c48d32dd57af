// Part of the backend stand-in (see Program.cs): what the settings and purchase pages change on the
// account: the devices a user starts with, promo codes (each redeemed once), the products a user
// owns through them (for the code's days; the profile lists them), in-app transactions (never paid here), ending every session and deleting the
// account. Seeded from data.json's "UserDevices" and
// "PromoCodes", "ProductLists".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Server
{
    public sealed partial class Api
    {
        private readonly Dictionary<User, List<string>> ownedProducts = new Dictionary<User, List<string>>();
        private readonly Dictionary<string, User> usedPromoCodes = new Dictionary<string, User>(StringComparer.OrdinalIgnoreCase);

        private readonly Dictionary<(User, string), (DateTimeOffset From, DateTimeOffset To)> ownedPeriods = new Dictionary<(User, string), (DateTimeOffset, DateTimeOffset)>();

        private List<string> Owned(User u) => ownedProducts.TryGetValue(u, out var list) ? list : ownedProducts[u] = new List<string>();

        /// <summary>
        /// The user's products as the profile and the product list give them: the user's package, then what the user got, each
        /// from when it was got until its code's days run out.
        /// </summary>
        private IEnumerable<object> UserProducts(User u) => u.Package.Cast<object>().Concat(Products(Owned(u)).Select(p => (p, period: ownedPeriods.GetValueOrDefault((u, (string)p["Codename"])))).Select(x => new
        {
            ProductId = (int)x.p["Id"], ProductName = (string)x.p["Name"], ProductCodename = (string)x.p["Codename"], ProductType = (int)x.p["ProductType"],
            DateFrom = x.period.From, DateTo = x.period.To, PaymentMethodServiceName = "PromoCode",
        }));

        private JsonNode PromoCode(string code) =>
            (store.Data["PromoCodes"] as JsonArray ?? new JsonArray()).FirstOrDefault(p => string.Equals((string)p["Code"], code, StringComparison.OrdinalIgnoreCase));

        private JsonNode UsablePromoCode(string code)
        {
            var promo = PromoCode(code) ?? throw new ApiError(2, "promo_code_not_found", "This code is not valid.");
            if (usedPromoCodes.ContainsKey(code)) throw new ApiError(2, "promo_code_already_used", "This code has already been used.");
            return promo;
        }

        /// <summary>A product belongs to its own list and to the lists of "ProductLists" that name it (the price list).</summary>
        private bool InProductList(JsonNode product, string list) =>
            (string)product["List"] == list || (store.Data["ProductLists"]?[list] as JsonArray)?.Any(x => (string)x == (string)product["Codename"]) == true;

        private void RegisterSettings()
        {
            foreach (var (login, devices) in (store.Data["UserDevices"] as JsonObject ?? new JsonObject()).Select(p => (p.Key, p.Value.AsArray())))
                if (store.FindUser(login) is User owner)
                    foreach (var d in devices) owner.Devices.Add((JsonObject)ToNode(new
                    {
                        Id = store.NextId(), Key = (string)d["Key"], Name = (string)d["Name"], CreateDate = store.Now.AddDays(-(int?)d["DaysAgo"] ?? 0),
                        GeneralDeviceType = (int?)d["GeneralDeviceType"] ?? 3, PlatformCodename = (string)d["PlatformCodename"],
                        DeviceType = new { Model = (string)d["Model"], OperatingSystem = (string)d["OperatingSystem"], VersionOs = (string)d["VersionOs"] },
                    }));

            On("PromoCodes/GetPromoCodeDetails", c =>
            {
                var _ = c.User;
                var promo = UsablePromoCode(c.Str("code") ?? c.Str("PromoCode"));
                return new
                {
                    PromoCodeDetails = new { IsValid = true, Type = (int?)promo["Type"] ?? 1, DiscountAmount = 0m, DiscountPercentage = 100d },
                    Products = Products(new[] { (string)promo["ProductCodename"] }).Select(Product),
                };
            });
            On("PromoCodes/UseFreeCode", c =>
            {
                var user = c.User;
                var code = c.Str("Code");
                var promo = UsablePromoCode(code);
                var product = c.Str("ProductCodename") ?? (string)promo["ProductCodename"];
                if (product != (string)promo["ProductCodename"]) throw new ApiError(2, "promo_code_not_for_product", "This code is not valid for this product.");
                usedPromoCodes[code] = user;
                if (!Owned(user).Contains(product)) Owned(user).Add(product);
                ownedPeriods[(user, product)] = (store.Now, store.Now.AddDays((int?)promo["Days"] ?? 0));
                return null;
            });
            On("BelberelTransaction/GetUserProducts", c => new { Products = UserProducts(c.User) });
            On("BelberelTransaction/CheckContentRights", c =>
            {
                var t = store.Find(c.Str("ContentCodename")) ?? throw new ApiError(2, "content_not_found");
                var canPlay = MayPlay(c.OptionalUser, t);
                return new
                {
                    CanPlay = canPlay, CanPlayInFuture = false, CanBuy = !t.IsFree && !canPlay,
                    PurchaseOptions = new { Products = canPlay ? Array.Empty<object>() : Products(t.Products).Select(Product).ToArray() }, PlayOptions = Array.Empty<object>(),
                };
            });
            // A store receipt can't be checked here: no payment provider answers, so no transaction is ever paid.
            On("BelberelTransaction/VerifyTransaction", c => { var _ = c.User; throw new ApiError(2, "transaction_not_paid", "The payment was not confirmed."); });

            On("VellaTixAccount/RevokeUserSessions", c => { store.RevokeAll(c.User); return null; });
            On("VellaTixAccount/DeleteAccount", c =>
            {
                var user = c.User;
                store.RevokeAll(user);
                store.Users.Remove(user);
                ownedProducts.Remove(user);
                return null;
            });
        }
    }
}
