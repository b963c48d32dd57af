/*
 * Holds the shared string constants the SDK uses as keys and names: analytics fields, app setting
 * keys, bootstrap configuration keys, environment names, language codes, backend API field names,
 * and Sentry breadcrumb categories and data keys. Values are compared as exact strings, so
 * renaming a value changes what is looked up rather than just its label.
 */
using Dordenor.Sdk.Portable.Data;

namespace Dordenor.Sdk.Portable.Infrastructure
{
    public static class DordenorSdkConstants
    {
        public static class Analytics
        {
            /// <summary>
            /// nameof yields the identifier text, so EventAction equals "EventAction" and
            /// EventLabel equals "EventLabel".
            /// </summary>
            public const string EventAction = nameof(EventAction);
            public const string EventLabel = nameof(EventLabel);
        }

        public static class AppSettingsKeys
        {
            /// <summary>
            /// This key's value is its own identifier, "PreviousApplicationVersionKey", while the
            /// other keys use literals whose casing differs from their names.
            /// </summary>
            public const string PreviousApplicationVersionKey = nameof(PreviousApplicationVersionKey);
            public const string HasUserAcceptedCookiePolicy = "hasUserAcceptedCookiePolicy";
            public const string LastUpdateVersionKey = "lastUpdateVersion";
            public const string WasOnBoardingShownToUser = "WasOnBoardingShownToUser";
            public const string ApplicationTagKey = "applicationTag";
        }

        public static class Bootstrap
        {
            /// <summary>
            /// Each bootstrap key is a full dotted name that is matched exactly as written.
            /// </summary>
            public const string CmsPageRoute = "VellaTix.Cms.CmsPageRoute";
            public const string ConfigurationModeEnabled = "VellaTix.General.ConfigurationModeEnabled";
            public const string FaqRoute = "VellaTix.Cms.FaqRoute";
            public const string ForgetPasswordPageRoute = "Dordenor.Belberel.User.Authentication.ForgotPasswordUrl";
            public const string IpCheckFrequency = "Belberel.IpRestriction.Common.Config.IpCheckFrequency";
            public const string IpCheckHostUrl = "Belberel.IpRestriction.Common.Config.IpCheckHostUrl";
            public const string JoinUsPageRoute = "Dordenor.Belberel.User.Authentication.JoinUsUrl";
            public const string MultilanguageFaqUrls = "VellaTix.Cms.MultilanguageFaqUrls";
            public const string PlatformAnalyticsClientConfig = "Video.Analytics.PlatformAnalyticsClientConfig";
            public const string PortalPageUrl = "Video.Urls.PortalUrl";
            public const string StaticPageCategoryCodename = "VellaTix.Cms.StaticPageCategoryCodename";
        }

        public static class Environments
        {
            /// <summary>
            /// Environment names are all lower case.
            /// </summary>
            public const string Dev = "dev";
            public const string Stage = "stage";
            public const string Uat = "uat";
            public const string Prod = "prod";
        }

        public static class Language
        {
            /// <summary>
            /// These two-letter codes are also the Autofac names in the module's plural text
            /// registrations, so a new language needs a matching named registration there.
            /// </summary>
            public const string English = "en";
            public const string German = "de";
            public const string Polish = "pl";
        }

        public static class Other
        {
            /// <summary>
            /// Both backend field names start with a literal dollar sign.
            /// </summary>
            public const string BackendApiFieldsField = "$fields";
            public const string BackendApiFieldsFilterField = "$fieldsFilter";
            /// <summary>
            /// Group 1 captures "Token", optional word characters and any run of quote, colon,
            /// equals or backslash characters. Group 3 captures an 8-4-4-4-12 hex value. For
            /// "TokenId=1234abcd-12ab-34cd-56ef-1234567890ab", group 1 is "TokenId=" and group 3 is
            /// the hex value. As written, the hex classes match only lower case unless the regex is
            /// run with IgnoreCase.
            /// </summary>
            public const string TokenReplaceRegex = @"(Token(\w*)?["":=\\]*)([0-9a-f]{8}[-]([0-9a-f]{4}[-]){3}[0-9a-f]{12}?)";
            /// <summary>
            /// This needs two format arguments: string.Format(SelectedLanguageKeyFormat, "a", "b")
            /// gives "a-b-selectedCultureInfoLanguage".
            /// </summary>
            public const string SelectedLanguageKeyFormat = "{0}-{1}-selectedCultureInfoLanguage";
        }

        public static class Pages
        {
            /// <summary>
            /// Equals the text "System".
            /// </summary>
            public const string System = nameof(System);
        }

        public static class Sentry
        {
            public static class BreadcrumbCategories
            {
                /// <summary>
                /// Categories are lower case and dot separated, from general to specific, for
                /// example "player.cast.connected".
                /// </summary>
                public const string AppResume = "app.resume";
                public const string AppSleep = "app.sleep";
                public const string CacheClear = "cache.clear";
                public const string CacheLoad = "cache.load";
                public const string CacheStore = "cache.store";
                public const string CommandCall = "command.call";
                public const string NavigationNavigate = "navigation.navigate";
                public const string NetworkRequest = "network.request";
                public const string NetworkResponse = "network.response";
                public const string PageCreate = "page.create";
                public const string PageDispose = "page.dispose";
                public const string PageOnAppearingStart = "page.onappearing.start";
                public const string PageOnAppearingEnd = "page.onappearing.end";
                public const string PageOnBackButtonPressed = "page.onbackbuttonpressed";
                public const string PageOnDisappearing = "page.ondisappearing";
                public const string PageParameterSet = "page.parameterset";
                public const string PlayerAc = "player.ac";
                public const string PlayerCastAc = "player.cast.ac";
                public const string PlayerCastConnected = "player.cast.connected";
                public const string PlayerCastDisconnected = "player.cast.disconnected";
                public const string PlayerEvent = "player.event";
                public const string PlayerOnCallBegin = "player.oncallbegin";
                public const string PlayerOnCallEnd = "player.oncallend";
                public const string PlayerPause = "player.pause";
                public const string PlayerPlay = "player.play";
                public const string PlayerStop = "player.stop";
                public const string PlayerTransform = "player.transform";
                public const string UserLogged = "user.logged";
                public const string UserLoggedOut = "user.loggedout";
                public const string UserRegisterDevice = "user.registerdevice";
            }

            public static class BreadcrumbData
            {
                /// <summary>
                /// This is the name of the key that carries a timestamp in breadcrumb data.
                /// </summary>
                public const string Timestamp = "timestamp";
            }
        }
    }
}
