/*
 * Chooses the page flow direction: right-to-left when the language saved in preferences is "ar",
 * left-to-right for any other saved code, and the device's own direction when none is saved.
 */
using System;
using VellaTix.Sdk.Abstractions.Definitions;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Utils
{
    public static class DirectionUtil
    {
        public static IAppSettings AppSettings { private get; set; }

        private static string selectedCultureInfoLanguage;

        public static FlowDirection FlowDirection
        {
            get
            {
                // The preference is read only once, and an absent key yields the empty string,
                // which is cached as well, so AppSettings must be set before the first read
                // because the key is built from it.
                if (selectedCultureInfoLanguage is null)
                {
                    selectedCultureInfoLanguage = Xamarin.Essentials.Preferences.Get($"{AppSettings?.AppName}-{AppSettings?.ApiHost}-selectedCultureInfoLanguage", string.Empty);
                }

                if (string.IsNullOrEmpty(selectedCultureInfoLanguage))
                {
                    return Device.FlowDirection;
                }
                else
                {
                    return selectedCultureInfoLanguage.Equals("ar") ?
                        FlowDirection.RightToLeft :
                        FlowDirection.LeftToRight;
                }
            }
        }
    }
}
