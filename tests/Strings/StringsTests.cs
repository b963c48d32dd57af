// The strings file of Alrito Play (041 src/Strings/Sdk/en.json): every "sdk." key that the code and
// the XAML of the parts Alrito Play builds name must load through the real string service (018)
// from the Alrito.Play.Portable assembly, as BootstrapShared registers it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Alrito.Play.Portable.AppStart;
using Dordenor.Sdk.Portable.Services.Implementations;
using Xunit;

namespace Tests.Strings
{
    public class StringsTests
    {
        // The parts Alrito Play builds.
        private static readonly string[] Parts =
        {
            "Alrito.Play.App.XF.Droid", "Alrito.Play.XF", "Dordenor.Sdk.Abstractions", "Dordenor.Sdk.Lib.Droid", "Dordenor.Sdk.Portable", "Dordenor.Sdk.XF",
            "VellaTix.Sdk.Abstractions", "VellaTix.Sdk.Lib.Droid", "VellaTix.Sdk.Portable", "VellaTix.Sdk.XF", "VellaTix.Sdk.XF.Droid", "Belberel.Sdk.Portable",
            "Belberel.Social.Abstractions", "Belberel.Social.Azure.XF", "Belberel.Social.XF", "Beltetec.Portable", "Beltetec.XF"
        };

        [Fact]
        public void EveryKeyTheCodeAndXamlName_LoadsFromTheAlritoStringsFile()
        {
            var root = new DirectoryInfo(AppContext.BaseDirectory);
            while (root != null && !File.Exists(Path.Combine(root.FullName, "AlritoPlay.sln")))
            {
                root = root.Parent;
            }
            Assert.NotNull(root);

            var keys = new SortedSet<string>(StringComparer.Ordinal);
            var files = root.GetDirectories()
                .Where(d => Parts.Contains(d.Name))
                .SelectMany(d => d.EnumerateFiles("*.*", SearchOption.AllDirectories))
                .Where(f => (f.Extension == ".cs" || f.Extension == ".xaml")
                            && !f.FullName.Split(Path.DirectorySeparatorChar).Any(s => s == "bin" || s == "obj"));
            foreach (var file in files)
            {
                var text = File.ReadAllText(file.FullName);
                if (file.Extension == ".xaml")
                {
                    // {ext:Translation Key=sdk.x}, {ext:Translation sdk.x}, <ext:Translation Key="sdk.x" />, OnPlatform values.
                    keys.UnionWith(Regex.Matches(text, @"\bsdk\.(\w+)").Select(m => m.Groups[1].Value));
                    continue;
                }

                // "sdk.x" literals, unless they are the start of a key joined with "+".
                keys.UnionWith(Regex.Matches(text, @"""sdk\.(\w+)""(?!\s*\+)").Select(m => m.Groups[1].Value));

                // "sdk.prefix" + name or $"sdk.prefix{name}": the literals this file assigns to name.
                foreach (Match dynamicKey in Regex.Matches(text, @"""sdk\.(\w*)""\s*\+\s*(\w+)\b(?!\s*[.(])|\$""sdk\.(\w*)\{(\w+)\}"""))
                {
                    var prefix = dynamicKey.Groups[1].Success ? dynamicKey.Groups[1].Value : dynamicKey.Groups[3].Value;
                    var name = dynamicKey.Groups[2].Success ? dynamicKey.Groups[2].Value : dynamicKey.Groups[4].Value;
                    keys.UnionWith(Regex.Matches(text, $@"\b{name}\s*=\s*""(\w+)""").Select(m => prefix + m.Groups[1].Value));
                }
            }

            // $"sdk.http{(int)httpCode}" for every status that is not a success.
            keys.UnionWith(Enum.GetValues<HttpStatusCode>().Where(c => (int)c >= 300).Select(c => "http" + (int)c));
            // $"sdk.restrictedContent{RestrictedContentResult}" for every RestrictedContentResultEnum member.
            var restrictedContentEnum = File.ReadAllText(Path.Combine(root.FullName,
                "VellaTix.Sdk.Abstractions/src/Models/RestrictedContent/RestrictedContentResultEnum.cs"));
            keys.UnionWith(Regex.Matches(restrictedContentEnum, @"(\w+)\s*=\s*\d+").Select(m => "restrictedContent" + m.Groups[1].Value));

            Assert.True(keys.Count > 300, $"only {keys.Count} keys found");

            var strings = new StringsService();
            var module = new AlritoPlayPortableModule();
            foreach (var definition in module.StringFilesDefinitions)
            {
                strings.RegisterStrings(definition.RegisterKey, module.GetType().Assembly, "en", definition.AssemblyPathToStringsDir);
            }

            var missing = keys.Where(k => string.IsNullOrWhiteSpace(strings.Format("sdk." + k)) || strings.Format("sdk." + k) == "sdk." + k).ToList();
            Assert.True(missing.Count == 0, "missing texts: " + string.Join(", ", missing));
        }
    }
}
