/*
 * Builds one color dictionary from layered sources: basic colors, then theme, then brand, then
 * optional custom colors. Later layers override earlier ones key by key.
 */
using System.Collections.Generic;
using System.Linq;

namespace VellaTix.Sdk.XF.Helpers
{
    public class ColorsHelper
    {
        public IDictionary<string, object> GetColorsDictionary(ColorsDictionary theme, ColorsDictionary brandColors, ColorsDictionary customColors = null)
        {
            // GroupBy with Last keeps the latest layer per key, so a key found in both basic and
            // brand colors takes the brand value.
            var themeColors = Resources.Colors.BasicColors.Colors.Concat(theme).Concat(brandColors)
                .GroupBy(x => x.Key).Select(g => g.Last())
                .ToColorsDictionary(x => x.Key, x => x.Value);
            // Null or empty custom colors leave the merged result unchanged.
            if (customColors != null && customColors.Count > 0)
            {
                foreach (var item in customColors)
                {
                    if (themeColors.ContainsKey(item.Key))
                    {
                        themeColors[item.Key] = item.Value;
                    }
                    else
                    {
                        themeColors.Add(item.Key, item.Value);
                    }
                }
            }
            return themeColors.ToDictionary();
        }
    }
}
