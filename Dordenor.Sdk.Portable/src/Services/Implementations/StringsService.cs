using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Dordenor.Sdk.Abstractions.Services;
using Newtonsoft.Json;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Texts of the app, registered per module from the module's assembly. A strings dir such as
    /// "Strings.Sdk" holds one embedded JSON file per language ("Strings/Sdk/en.json" in the part),
    /// each one object of key to text; a text registered under the key "sdk" is read as
    /// "sdk.&lt;file key&gt;". Placeholders are written {name} and filled from the members of the
    /// object passed to Format. Also serves the VellaTix interface, so the XAML Translation markup
    /// reads the same texts.
    /// </summary>
    public class StringsService : IStringsService, VellaTix.Sdk.Abstractions.Services.IStringsService
    {
        private static readonly Regex PlaceholderRegex = new Regex(@"\{(\w+)\}");

        private readonly ConcurrentDictionary<string, string> strings = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// An unknown key is returned as it is, so a missing text shows its key.
        /// </summary>
        public string Format(string key)
        {
            return key != null && strings.TryGetValue(key, out var text) ? text : key;
        }

        /// <summary>
        /// Fills {name} placeholders from the object's properties (or an ExpandoObject's members);
        /// names match ignoring case and unknown placeholders stay as written. A plain value (a
        /// string or a number) fills every placeholder.
        /// </summary>
        public string Format(string key, object dynamicDataObject)
        {
            var text = Format(key);
            if (text == null || dynamicDataObject == null)
            {
                return text;
            }

            if (Type.GetTypeCode(dynamicDataObject.GetType()) != TypeCode.Object)
            {
                return PlaceholderRegex.Replace(text, _ => Convert.ToString(dynamicDataObject, CultureInfo.CurrentCulture));
            }

            var values = dynamicDataObject as IDictionary<string, object>
                ?? dynamicDataObject.GetType().GetRuntimeProperties()
                    .Where(p => p.GetMethod != null && p.GetIndexParameters().Length == 0)
                    .ToDictionary(p => p.Name, p => p.GetValue(dynamicDataObject));
            var valuesByName = new Dictionary<string, object>(values, StringComparer.OrdinalIgnoreCase);

            return PlaceholderRegex.Replace(text, match =>
                valuesByName.TryGetValue(match.Groups[1].Value, out var value)
                    ? Convert.ToString(value, CultureInfo.CurrentCulture)
                    : match.Value);
        }

        /// <summary>
        /// Reads one text of the given language file without registering the file; an unknown key
        /// is returned as it is.
        /// </summary>
        public string GetSimpleStringFromLanguage(string stringKey, Assembly assembly, string cultureInfoLanguage, string stringsAssemblyDir)
        {
            var texts = LoadStrings(assembly, cultureInfoLanguage, stringsAssemblyDir);
            return texts != null && texts.TryGetValue(stringKey, out var text) ? text : stringKey;
        }

        /// <summary>
        /// Loads the file of the forced language, or of the current UI culture when none is forced;
        /// a later registration of the same key replaces the texts it repeats.
        /// </summary>
        public void RegisterStrings(string key, Assembly assembly, string forceCultureInfoLanguage, string stringsAssemblyDir)
        {
            var language = string.IsNullOrWhiteSpace(forceCultureInfoLanguage)
                ? CultureInfo.CurrentUICulture.TwoLetterISOLanguageName
                : forceCultureInfoLanguage;

            var texts = LoadStrings(assembly, language, stringsAssemblyDir);
            if (texts == null)
            {
                return;
            }

            foreach (var text in texts)
            {
                strings[$"{key}.{text.Key}"] = text.Value;
            }
        }

        /// <summary>
        /// Picks the resource "&lt;...&gt;.&lt;dir&gt;.&lt;language&gt;.json": the language as given,
        /// then its neutral part ("pt" for "pt-PT"), then the dir's first file. A text the picked file
        /// lacks is read from the dir's first file. Null when the dir has no file.
        /// </summary>
        private static Dictionary<string, string> LoadStrings(Assembly assembly, string language, string stringsAssemblyDir)
        {
            var files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var name in assembly.GetManifestResourceNames().OrderBy(n => n, StringComparer.Ordinal))
            {
                if (!name.EndsWith(".json", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                var stem = name.Substring(0, name.Length - ".json".Length);
                var dot = stem.LastIndexOf('.');
                if (dot > 0 && ("." + stem.Substring(0, dot)).EndsWith("." + stringsAssemblyDir, StringComparison.OrdinalIgnoreCase))
                {
                    files[stem.Substring(dot + 1)] = name;
                }
            }

            if (files.Count == 0)
            {
                return null;
            }

            language = language ?? string.Empty;
            if (!files.TryGetValue(language, out var resourceName)
                && !files.TryGetValue(language.Split('-', '_')[0], out resourceName))
            {
                resourceName = files.Values.First();
            }

            var texts = Read(assembly, files.Values.First());
            if (resourceName != files.Values.First())
            {
                foreach (var text in Read(assembly, resourceName))
                {
                    texts[text.Key] = text.Value;
                }
            }

            return texts;
        }

        private static Dictionary<string, string> Read(Assembly assembly, string resourceName)
        {
            using (var stream = assembly.GetManifestResourceStream(resourceName))
            using (var reader = new StreamReader(stream))
            {
                return JsonConvert.DeserializeObject<Dictionary<string, string>>(reader.ReadToEnd());
            }
        }
    }
}
