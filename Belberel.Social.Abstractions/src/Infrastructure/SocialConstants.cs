/*
 * String keys and service names for social login, grouped by provider in nested static classes; as
 * const fields their values are compiled into calling code.
 */
namespace Belberel.Social.Abstractions.Infrastructure
{
    public static class SocialConstants
    {
        public static class Apple
        {
            public const string AppleToken = "AppleToken";
            public const string FamilyName = "FamilyName";
            public const string GivenName = "GivenName";

        }

        public static class Azure
        {
            public const string OAuthAccessToken = "OAuthAccessToken";
            /// <summary>
            /// Unlike the other values here, this one is lower-case with an underscore, so its
            /// exact text matters wherever it is matched.
            /// </summary>
            public const string UiLocalesKey = "ui_locales";
        }

        public static class Facebook
        {
            public const string FacebookToken = "FacebookToken";
        }

        public static class General
        {
            public const string Login = "Login";
            public const string Service = "Service";
        }

        public static class Google
        {
            public const string GoogleToken = "GoogleToken";
        }

        public static class Messages
        {
            public const string LogIn = "LogIn";
        }

        /// <summary>
        /// Provider names as plain strings; default string equality compares them exactly and
        /// case-sensitively.
        /// </summary>
        public static class Services
        {
            public const string Apple = "Apple";
            public const string Azure = "Azure";
            public const string Facebook = "Facebook";
            public const string Dordenor = "Dordenor";
            public const string Google = "Google";
        }
    }
}
