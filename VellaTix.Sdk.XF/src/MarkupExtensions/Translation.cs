/*
 * XAML markup extension that turns Key, plus optional pipe-separated name=value pairs in
 * Parameters, into text via the strings service stored under the "Strings" application resource.
 * Parsed pairs become members of a dynamic object passed to that service's Format.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using Dordenor.Modules.Mobile.Logging;
using VellaTix.Sdk.Abstractions.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.MarkupExtensions
{
    [ContentProperty(nameof(Key))]
    public class Translation : IMarkupExtension
    {
        #region Public Properties

        public string Key { get; set; }
        public string Parameters { get; set; }

        #endregion

        #region Other Methods

        public virtual object ProvideValue(IServiceProvider serviceProvider)
        {
            string result;

            IStringsService strings = Application.Current.Resources["Strings"] as IStringsService;
            // Both checks run before any parsing, so a missing service or blank Key stops here.
            Contract.Requires<ArgumentNullException>(strings != null, "IStringService isn't added to the Application.Resources.");
            Contract.Requires<ArgumentException>(!string.IsNullOrWhiteSpace(Key), "Specify Key in case of usage StringsExtension");

            if (!string.IsNullOrWhiteSpace(Parameters))
            {
                ExpandoObject parameters = new ExpandoObject();
                // The collection view lets members be added under names known only at runtime.
                ICollection<KeyValuePair<string, object>> parametersCollection = parameters;

                // For example, "name=Ann|count=3" adds name="Ann" and count="3"; entries like
                // "flag" or "a=b=c" are silently skipped.
                foreach (var parameter in Parameters.Split('|'))
                {
                    var keyValue = parameter.Split('=');

                    if (keyValue.Length == 2)
                    {
                        parametersCollection.Add(
                            new KeyValuePair<string, object>(keyValue[0], keyValue[1]));
                    }
                }

                result = strings.Format(Key, parameters);
            }
            else
            {
                // Without parameters the key is formatted with no values.
                result = strings.Format(Key);
            }

            return result;
        }

        #endregion
    }
}
