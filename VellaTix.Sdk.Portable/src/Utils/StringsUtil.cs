/*
 * Builds short display strings: an error code suffix such as " (42)" and localized default names
 * for audio tracks.
 */
using System;
using System.Linq;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Utils
{
    public static class StringsUtil
    {
        public static string BuildErrorCodeString(int errorCode)
        {
            return string.Format(" ({0})", errorCode);
        }

        public static string BuildErrorCodeString(PlayerError playerError)
        {
            return BuildErrorCodeString((int)playerError);
        }

        public static string GetDefaultTrackDisplayName(string name,IStringsService stringsService)
        {
            string defaultName = "Original";

            // Checks run in this order, so a name containing both "eng" and "es" maps to English.
            // A null name throws here.
            if (name.Contains("eng"))
            {
                defaultName = "English";
            }
            else if (name.Contains("pol"))
            {
                defaultName = "Polish";
            }
            else if(name.Contains("es"))
            {
                defaultName = "Spanish";
            }

            // The key is the prefix with the name appended directly, for example
            // "sdk.languageEnglish".
            return stringsService.Format("sdk.language" + defaultName);
        }
    }
}
