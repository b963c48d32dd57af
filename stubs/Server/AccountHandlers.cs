// Part of the backend stand-in (see Program.cs): bootstrap, account and session (also sign-ins
// with other services: data.json's ExternalAccounts), profile, attributes, PIN, messages, search
// history, devices and agreements.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Server
{
    public sealed partial class Api
    {
        private readonly Dictionary<string, (string DeviceName, string Key, DateTimeOffset Expires)> loginCodes = new Dictionary<string, (string, string, DateTimeOffset)>();

        private object Bootstrap(Call c) => new
        {
            CheckVersion = new { Result = new { Success = true, Code = 0 }, Action = 1, Version = c.Str("AppVersion") },
            Settings = store.Data["Settings"].DeepClone(),
            Banners = store.Data["Banners"].AsArray().Select(b => (string)b["Slot"]).Distinct().Select(s => new { SlotCodename = s, HasBanners = true }),
            IsDeviceAllowed = c.Bool("IsJailbreakOrRooted") != true,
            Regions = Array.Empty<object>(),
            GeolocalizationOperations = new Dictionary<string, bool> { ["Watch"] = true, ["Purchase"] = true },
            Recommendations = new Dictionary<string, object>(),
            Cms = store.Data["Cms"].AsArray().SelectMany(x => x["Categories"].AsArray().Select(k => (Category: (string)k, Content: x)))
                .Where(p => p.Category.StartsWith("footer-")).GroupBy(p => p.Category)
                .ToDictionary(g => g.Key, g => g.Select(p => new { Codename = (string)p.Content["Codename"], Title = (string)p.Content["Title"], Lead = (string)p.Content["Lead"] })),
            ServerTime = store.Now,
            AvailableCookiePoliceCodenames = Array.Empty<string>(),
            FunctionalityConfig = store.Data["FunctionalityConfig"].DeepClone(),
            PagesConfig = store.Data["PagesConfig"].DeepClone(),
            GeolocalizationInfo = Array.Empty<object>(),
            Resources = new Dictionary<string, string>(),
        };

        private object Profile(User u)
        {
            var required = AgreementDefinitions().Where(a => (string)a["DefinitionRule"] == "Required" && !(u.Agreements.TryGetValue((int)a["DefinitionId"], out var v) && v.Value)).ToList();
            return new
            {
                u.UserId, u.Login, Email = u.Login, u.FirstName, u.LastName, DisplayName = $"{u.FirstName} {u.LastName}".Trim(), u.TelephoneNumber,
                CanChangePassword = true, IsLocalAccount = true, MaxUserDeviceCount = store.Setting("MaxUserDeviceCount"),
                Attributes = u.Attributes, Products = UserProducts(u), Contents = Array.Empty<object>(), AvailableTryAndBuyProductCodenames = Array.Empty<string>(),
                Playlists = u.Playlists.ToDictionary(p => p.Key, p => PlaylistItems(p.Value)),
                ContinueList = ContinueList(u, false), Agreements = UserAgreements(u, null),
                ShowAgreementsPopup = required.Count > 0, AgreementCodenamesAfterLogin = required.Select(a => (string)a["DefinitionCodename"]),
                Messages = Messages(u, false), Regions = Array.Empty<object>(),
                NpvrEnabled = true, CatchupEnabled = true, TimeshiftEnabled = true, LpvrEnabled = false,
                // The user's channel package: a channel sold in no product is in everyone's.
                AvailableChannels = store.Channels.Select(ch => new
                {
                    Id = ch.OriginId, CanPlay = MayPlay(u, ch), TimeshiftEnabled = true, NpvrEnabled = ch.Npvr,
                    CatchupEnabled = ch.CatchupDays > 0, CatchupBackDays = ch.CatchupDays,
                }),
            };
        }

        private object Messages(User u, bool includeRead) => store.Data["Messages"].AsArray()
            .Where(m => includeRead || !u.ReadMessages.Contains((int)m["Id"]))
            .Select(m => new { Id = (int)m["Id"], Title = (string)m["Title"], Text = (string)m["Text"] });

        private IEnumerable<JsonNode> AgreementDefinitions(string group = null) =>
            store.Data["Agreements"].AsArray().Where(a => string.IsNullOrEmpty(group) || (string)a["GroupCodename"] == group);

        private IEnumerable<JsonObject> UserAgreements(User u, string group) => AgreementDefinitions(group).Select(a =>
        {
            var o = a.DeepClone().AsObject();
            if (u != null && u.Agreements.TryGetValue((int)a["DefinitionId"], out var v))
            {
                o["Value"] = v.Value; o["LastChangeDate"] = v.Date; o["LastChangeIp"] = v.Ip;
            }
            else o["Value"] = null;
            return o;
        });

        private void SetAgreement(User u, int definitionId, bool value, string ip)
        {
            if (!AgreementDefinitions().Any(a => (int)a["DefinitionId"] == definitionId)) throw new ApiError(2, "agreement_not_found");
            u.Agreements[definitionId] = (value, store.Now, ip);
        }

        private void CheckPassword(string password)
        {
            int min = store.Setting("PasswordMinLength");
            if (string.IsNullOrEmpty(password) || password.Length < min)
                throw new ApiError(9509, "password_policy", $"The password must have at least {min} characters.",
                    new { PolicyConfig = new { MinLength = min }, PolicyResult = new { MinLength = min } });
        }

        private object SessionAnswer(User u, bool longExpiration)
        {
            var t = store.IssueToken(u, longExpiration);
            return new
            {
                Token = t.Token, UserId = u.UserId, TokenExpirationTime = t.Expires, IsNew = false, ActivationRequired = false,
                Profile = Profile(u), RefreshToken = new { Token = t.Refresh, TokenExpirationTime = t.RefreshExpires },
            };
        }

        /// <summary>
        /// The account of a sign-in with another service (its token in the sign-in's data, under
        /// the service's key; data.json's ExternalAccounts): unknown ones are refused (10532), one
        /// without an e-mail needs the sign-in's "Email" (10533), a club member without member data
        /// needs "User_MemberNumber" / "User_MemberId" (10900; empty ones: not a member). The first
        /// sign-in makes the account's user; later ones find it.
        /// </summary>
        private User ExternalUser(string service, JsonObject info)
        {
            var tokenKey = service == "Azure" ? "OAuthAccessToken" : service + "Token";
            var token = info[tokenKey]?.ToString();
            var account = store.Data["ExternalAccounts"]?.AsArray().OfType<JsonObject>()
                .FirstOrDefault(a => (string)a["Service"] == service && !string.IsNullOrEmpty(token) && (string)a["Token"] == token)
                ?? throw new ApiError(10532, "external_authentication_unavailable", $"Sign-in with {service} is not available.");
            var email = (string)account["Email"] ?? info["Email"]?.ToString();
            if (string.IsNullOrWhiteSpace(email) || !email.Contains('@'))
                throw new ApiError(10533, "external_authentication_email_not_supplied", "Your account has no e-mail address.");
            var member = new[] { "User_MemberNumber", "User_MemberId" }.Where(info.ContainsKey).ToDictionary(k => k, k => info[k]?.ToString() ?? "");
            if ((bool?)account["ClubMember"] == true && account["MemberData"] == null && member.Count == 0)
                throw new ApiError(10900, "additional_info_required", "Enter your club membership data.");
            var user = store.FindUser(email);
            if (user == null)
            {
                user = store.NewUser(new JsonObject { ["Login"] = email, ["FirstName"] = (string)account["FirstName"], ["LastName"] = (string)account["LastName"] });
                store.Users.Add(user);
            }
            account["Email"] = email;
            if (member.Count > 0)
            {
                account["MemberData"] = ToNode(member);
                foreach (var m in member) user.Attributes[m.Key] = m.Value;
            }
            return user;
        }

        private JsonObject Device(User u, string key) => u.Devices.FirstOrDefault(d => (string)d["Key"] == key);

        private JsonObject AddDevice(User u, Call c, string key)
        {
            var device = (JsonObject)ToNode(new
            {
                Id = store.NextId(), Key = key, Name = c.Str("DeviceName"), ExternalId = c.Str("ExternalId"), CreateDate = store.Now,
                GeneralDeviceType = c.Int("GeneralDeviceType") ?? 3, PlatformCodename = c.Str("PlatformCodename"), PushToken = c.Str("PushToken") ?? u.PushTokens.GetValueOrDefault(key),
                DeviceType = new { Model = c.Str("Model"), OperatingSystem = c.Str("OperatingSystem"), VersionOs = c.Str("VersionOs") },
            });
            u.Devices.Add(device);
            return device;
        }

        private void RegisterAccount()
        {
            On("VellaTixBootstrap/Bootstrap", Bootstrap);
            On("VellaTixRateThisApp/ChangeUserRateThisAppState", c => { c.User.RateThisAppState = c.Int("NewUserRateThisAppState") ?? 0; return null; });

            On("VellaTixAccount/Authenticate", c =>
            {
                var info = c.Node("AdditionalInfo") as JsonObject;
                var service = info?["Service"]?.ToString();
                if (!string.IsNullOrEmpty(service) && service != "Dordenor")
                    return SessionAnswer(ExternalUser(service, info), false);
                var user = store.FindUser(c.Str("Login"));
                if (user == null || user.Password != c.Str("Password")) throw new ApiError(9006, "invalid_login_or_password", "Wrong e-mail or password.");
                if (!user.Active) throw new ApiError(9001, "user_inactive", "This account is not active.");
                return SessionAnswer(user, c.Bool("LongExpiration") == true);
            });
            On("VellaTixAccount/Logout", c => { store.Revoke(c.TokenValue); return null; });
            On("VellaTixAccount/Register", c =>
            {
                var email = c.Str("Email")?.Trim();
                if (string.IsNullOrEmpty(email) || !email.Contains('@')) throw new ApiError(2, "invalid_email", "Enter a valid e-mail address.");
                if (store.FindUser(email) != null) throw new ApiError(9510, "login_exists", "An account with this e-mail already exists.");
                CheckPassword(c.Str("Password"));
                var given = (c.Node("Agreements") as JsonObject)?.ToDictionary(p => p.Key, p => p.Value?.ToString() is "true" or "True") ?? new Dictionary<string, bool>();
                foreach (var a in AgreementDefinitions().Where(a => (string)a["DefinitionRule"] == "Required"))
                    if (!(given.TryGetValue((string)a["DefinitionCodename"], out var ok) || given.TryGetValue(a["DefinitionId"].ToString(), out ok)) || !ok)
                        throw new ApiError(2, "required_agreement_missing", $"Accept: {(string)a["DefinitionName"]}.");
                var user = store.NewUser(new JsonObject { ["Login"] = email, ["Password"] = c.Str("Password"), ["FirstName"] = c.Str("FirstName"), ["LastName"] = c.Str("LastName") });
                user.TelephoneNumber = c.Str("TelephoneNumber");
                store.Users.Add(user);
                foreach (var a in AgreementDefinitions())
                    if (given.TryGetValue((string)a["DefinitionCodename"], out var v) || given.TryGetValue(a["DefinitionId"].ToString(), out v)) SetAgreement(user, (int)a["DefinitionId"], v, c.Str("Ip"));
                var t = store.IssueToken(user, false);
                return new
                {
                    ActivationRequired = false, PolicyConfig = new { MinLength = store.Setting("PasswordMinLength") }, TokenValue = t.Token,
                    TokenExpirationTime = t.Expires, AuthorizationExpirationTimeInMinutes = (int)Math.Round((t.Expires - store.Now).TotalMinutes), UserId = user.UserId,
                };
            });
            On("VellaTixAccount/ChangePassword", c =>
            {
                var user = c.User;
                if (user.Password != c.Str("OldPassword")) throw new ApiError(9006, "invalid_old_password", "The current password is wrong.");
                CheckPassword(c.Str("NewPassword"));
                user.Password = c.Str("NewPassword");
                return new { PolicyConfig = new { MinLength = store.Setting("PasswordMinLength") } };
            });
            On("VellaTixAccount/RequestPasswordReset", c =>
            {
                // The answer is the same whether the account exists or not; the e-mail is only printed.
                var user = store.FindUser(c.Str("Login") ?? c.Str("Email"));
                if (user != null)
                {
                    user.ResetCode = Guid.NewGuid().ToString("N");
                    Console.WriteLine($"Password reset requested for {user.Login}: code {user.ResetCode}");
                }
                return null;
            });
            On("VellaTixAccount/VerifyUserByCurrentAuthenticationMethod", c =>
            {
                var user = c.User;
                if (!string.Equals(user.Login, c.Str("Login"), StringComparison.OrdinalIgnoreCase) || user.Password != c.Str("Password"))
                    throw new ApiError(9006, "invalid_login_or_password", "Wrong e-mail or password.");
                return null;
            });
            On("VellaTixAccount/GetProfile", c => Profile(c.User));

            // Login on a TV: the TV shows a code (GenerateLoginCode, the TV's call) that the phone confirms.
            On("VellaTixLoginCode/GenerateLoginCode", c =>
            {
                var code = new Random().Next(100000, 999999).ToString();
                var key = Guid.NewGuid().ToString("N");
                loginCodes[code] = (c.Str("DeviceName"), key, store.Now.AddMinutes(10));
                return new { LoginCode = code, LoginKey = key };
            });
            On("VellaTixLoginCode/CheckLoginCode", c =>
            {
                var user = c.User;
                var code = c.Str("LoginCode") ?? "";
                if (!loginCodes.TryGetValue(code, out var entry) || entry.Expires < store.Now) throw new ApiError(2, "invalid_login_code", "This code is not valid.");
                loginCodes.Remove(code);
                Console.WriteLine($"Login code {code} confirmed by {user.Login} for {entry.DeviceName}");
                return new { DeviceName = entry.DeviceName };
            });

            // Attributes, PIN, messages
            On("BelberelUser/GetUserAttributes", c => new { Attributes = c.User.Attributes });
            On("BelberelUser/SetUserAttributes", c =>
            {
                var u = c.User;
                if (c.Node("Attributes") is JsonObject a)
                    foreach (var p in a) u.Attributes[p.Key] = p.Value?.DeepClone();
                return null;
            });
            On("BelberelUser/UpdateUserPinCode", c =>
            {
                var u = c.User;
                if (u.Pin != c.Str("OldPin")) throw new ApiError(10601, "wrong_pin", "The PIN is wrong.");
                var pin = c.Str("NewPin");
                if (string.IsNullOrEmpty(pin) || !pin.All(char.IsDigit)) throw new ApiError(2, "invalid_pin", "The PIN must be digits.");
                u.Pin = pin;
                return null;
            });
            On("BelberelUser/ValidateUserPinCode", c => c.User.Pin == c.Str("Pin") ? new { IsCorrectedPinCode = true } : throw new ApiError(10601, "wrong_pin", "The PIN is wrong."));
            On("BelberelUser/GetUserMessages", c => new { Messages = Messages(c.User, c.Bool("IncludeRead") == true) });
            On("BelberelUser/MarkAsRead", c =>
            {
                var u = c.User;
                foreach (var id in c.List("MessagesIds")) if (int.TryParse(id, out var n)) u.ReadMessages.Add(n);
                return null;
            });
            On("QueryHistory/GetUserHistory", c =>
            {
                var (page, limit) = c.Paging();
                var (items, pagination) = Page(c.User.History, page, limit);
                return new { Pagination = pagination, History = items.Select(h => new { h.Date, OriginalQuery = h.Query, ProcessedQuery = h.Query.ToLowerInvariant() }) };
            });

            // Devices
            On("Device/GetDevices", c => new { Devices = c.User.Devices });
            On("Device/RegisterDevice", c =>
            {
                var u = c.User;
                var key = c.Str("DeviceKey");
                if (string.IsNullOrEmpty(key)) throw new ApiError(2, "missing_device_key");
                if (store.Users.Any(o => o != u && Device(o, key) != null)) throw new ApiError(9101, "device_owned_by_other_user");
                if (Device(u, key) is JsonObject d)
                {
                    d["Name"] = c.Str("DeviceName") ?? (string)d["Name"]; d["PushToken"] = c.Str("PushToken") ?? (string)d["PushToken"];
                    return new { Device = d };
                }
                if (u.Devices.Count >= store.Setting("MaxUserDeviceCount")) throw new ApiError(9104, "devices_limit_exceeded", "You have reached the limit of devices.");
                return new { Device = AddDevice(u, c, key) };
            });
            On("Device/RemoveDevice", c =>
            {
                var u = c.User;
                var d = Device(u, c.Str("DeviceKey")) ?? throw new ApiError(9106, "device_not_found");
                u.Devices.Remove(d);
                return null;
            });
            On("Device/SetPushToken", c =>
            {
                // A device registers at its first play: until then its token is kept under its key.
                var key = c.Str("DeviceKey");
                if (string.IsNullOrEmpty(key)) throw new ApiError(2, "missing_device_key");
                if (Device(c.User, key) is JsonObject d) d["PushToken"] = c.Str("PushToken");
                else c.User.PushTokens[key] = c.Str("PushToken");
                return null;
            });

            // Agreements
            On("Agreement/GetAgreements", c => new { Agreements = UserAgreements(null, c.Str("GroupCodename")) });
            On("Agreement/SetUserAgreements", c =>
            {
                var u = c.User;
                foreach (var a in (c.Node("UserAgreementsToSet") as JsonArray ?? new JsonArray()).OfType<JsonObject>())
                    SetAgreement(u, (int?)a["AgreementDefinitionId"] ?? 0, (bool?)a["ValueToSet"] == true, c.Str("Ip"));
                return null;
            });
        }
    }
}
