// Part of the backend stand-in (see Program.cs): promo codes, the products a user owns (free
// promo codes and verified store purchases; no payment is ever taken here), the server's start
// rules in the bootstrap answer (blocked device models, the app versions, the cookie policy) and
// single CMS contents. Its data: the PromoCodes and StartRules keys of data.json.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Server
{
    public sealed partial class Api
    {
        private readonly Dictionary<User, List<(string Codename, DateTimeOffset Until)>> ownedProducts = new Dictionary<User, List<(string, DateTimeOffset)>>();
        private readonly Dictionary<User, HashSet<string>> usedPromoCodes = new Dictionary<User, HashSet<string>>();

        private void RegisterPurchases()
        {
            var bootstrap = handlers["VellaTixBootstrap/Bootstrap"];
            On("VellaTixBootstrap/Bootstrap", c => StartRules(c, (JsonObject)ToNode(bootstrap(c))));
            On("VellaTixCms/GetContent", c =>
            {
                var content = store.Data["Cms"].AsArray().FirstOrDefault(x => (string)x["Codename"] == c.Str("codename"))
                    ?? throw new ApiError(2, "content_not_found", "This page does not exist.");
                return new { Content = CmsContent(content) };
            });

            On("PromoCodes/GetPromoCodeDetails", c =>
            {
                var (code, details) = PromoCode(c.Str("code"), c.OptionalUser);
                return new { PromoCodeDetails = details, Products = Products(code["Products"].AsArray().Select(p => (string)p)).Select(Product) };
            });
            On("PromoCodes/UseFreeCode", c =>
            {
                var u = c.User;
                var (code, details) = PromoCode(c.Str("Code"), u);
                var product = c.Str("ProductCodename");
                if (!details.IsValid) throw new ApiError(2, "promo_code_invalid", "This code can no longer be used.");
                if (details.Type != 1) throw new ApiError(2, "promo_code_not_free", "This code gives a discount, not a free product.");
                if (!code["Products"].AsArray().Any(p => (string)p == product)) throw new ApiError(2, "promo_code_product_mismatch", "This code is not for this product.");
                UsedCodes(u).Add((string)code["Code"]);
                Owned(u).Add((product, store.Now.AddDays((int?)code["Days"] ?? 30)));
                return null;
            });

            On("BelberelTransaction/GetUserProducts", c => new
            {
                Products = Owned(c.User).Where(o => o.Until > store.Now).Select(o => (Owned: o, Product: Products(new[] { o.Codename }).First()))
                    .Select(p => new { ProductId = (int)p.Product["Id"], ProductCodename = p.Owned.Codename, ProductName = (string)p.Product["Name"], ProductType = (int)p.Product["ProductType"], ValidTo = p.Owned.Until }),
            });
            // A store purchase is accepted once for its order: the stand-in can't ask the store, so it
            // trusts the receipt's product id (only a test's own billing call can make one).
            On("BelberelTransaction/VerifyTransaction", c =>
            {
                var u = c.User;
                var parameters = c.Node("Parameters") as JsonObject ?? new JsonObject();
                var product = Products(new[] { (string)parameters["productId"] }).FirstOrDefault() ?? throw new ApiError(2, "product_not_found", "This product is not sold.");
                if (string.IsNullOrEmpty((string)parameters["purchaseToken"]) || !UsedCodes(u).Add("order:" + (string)parameters["orderId"]))
                    throw new ApiError(2, "transaction_not_verified", "The purchase could not be verified.");
                var until = store.Now.AddDays((int)product["ProductType"] == 1 ? 2 : 30);
                Owned(u).Add(((string)product["Codename"], until));
                return new { TransactionId = store.NextId(), ExpirationDate = until };
            });
        }

        /// <summary>True when the user holds one of the title's products now.</summary>
        private bool Owns(User u, Tile t) => u != null && Owned(u).Any(o => o.Until > store.Now && t.Products.Contains(o.Codename));

        private List<(string Codename, DateTimeOffset Until)> Owned(User u) =>
            ownedProducts.TryGetValue(u, out var list) ? list : ownedProducts[u] = new List<(string, DateTimeOffset)>();

        private HashSet<string> UsedCodes(User u) =>
            usedPromoCodes.TryGetValue(u, out var set) ? set : usedPromoCodes[u] = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The code and its details for this user: an unknown code is refused; a code past its date,
        /// or a free code this user has redeemed already, is not valid.
        /// </summary>
        private (JsonNode Code, PromoCodeAnswer Details) PromoCode(string text, User u)
        {
            var code = store.Data["PromoCodes"].AsArray().FirstOrDefault(p => string.Equals((string)p["Code"], text?.Trim(), StringComparison.OrdinalIgnoreCase))
                ?? throw new ApiError(2, "promo_code_not_found", "This code is not valid.");
            var validTo = code["ValidTo"] is JsonNode to ? DateTimeOffset.Parse((string)to) : DateTimeOffset.MaxValue;
            var used = u != null && UsedCodes(u).Contains((string)code["Code"]);
            return (code, new PromoCodeAnswer
            {
                IsValid = validTo > store.Now && !used, Type = (int)code["Type"],
                DiscountAmount = (decimal?)code["DiscountAmount"] ?? 0, DiscountPercentage = (double?)code["DiscountPercentage"] ?? 0,
            });
        }

        public sealed class PromoCodeAnswer
        {
            public bool IsValid { get; set; }
            public int Type { get; set; }
            public decimal DiscountAmount { get; set; }
            public double DiscountPercentage { get; set; }
        }

        /// <summary>
        /// The start's server rules: a device model on the blocked list is not allowed; an app older
        /// than the minimum version must update, one older than the latest is told of the update; the
        /// cookie policies to accept.
        /// </summary>
        private JsonObject StartRules(Call c, JsonObject answer)
        {
            var rules = store.Data["StartRules"];
            if (rules["BlockedDeviceModels"].AsArray().Any(m => string.Equals((string)m, c.Str("Model"), StringComparison.OrdinalIgnoreCase)))
                answer["IsDeviceAllowed"] = false;
            var version = c.Str("AppVersion");
            var action = OlderVersion(version, (string)rules["MinimumAppVersion"]) ? 3 : OlderVersion(version, (string)rules["LatestAppVersion"]) ? 2 : 1;
            answer["CheckVersion"] = ToNode(new
            {
                Result = new { Success = true, Code = 0 }, Action = action, Version = action == 1 ? version : (string)rules["LatestAppVersion"],
                DefaultTitle = action == 1 ? null : "A new version is available",
                DefaultText = action == 3 ? "This version is no longer supported. Please update the app." : action == 2 ? "Update the app to get the latest features." : null,
                ShopUrl = (string)rules["ShopUrl"], HelpUrl = (string)rules["HelpUrl"],
            });
            answer["AvailableCookiePoliceCodenames"] = rules["CookiePolicyCodenames"].DeepClone();
            return answer;
        }

        private static bool OlderVersion(string version, string than)
        {
            if (string.IsNullOrEmpty(than)) return false;
            var a = (version ?? "0").Split('.').Select(p => int.TryParse(p, out var n) ? n : 0).ToArray();
            var b = than.Split('.').Select(p => int.TryParse(p, out var n) ? n : 0).ToArray();
            for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
            {
                int x = i < a.Length ? a[i] : 0, y = i < b.Length ? b[i] : 0;
                if (x != y) return x < y;
            }
            return false;
        }
    }
}
