/*
 * Extends the SDK style dictionary, forwarding any merged dictionaries to the base and adding the
 * iOS icon font name.
 */
using VellaTix.Sdk.XF.Resources;

namespace Beltetec.XF.Resources
{
    public class BeltetecStyle : VellaTixStyle
    {
        public BeltetecStyle(params Xamarin.Forms.ResourceDictionary[] mergedResources) :base (mergedResources) 
        {
            this["IosIconFontName"] = "dorvora-ios-ionicons";
        }
    }
}
