/*
 * String helpers for capitalizing the first letter, removing curly braces, and building URLs by
 * appending a query parameter or joining path parts.
 */
using System;

namespace Dordenor.Sdk.Portable.Extensions
{
    public static class StringExtensions
    {
        public static string RemoveBracelets(this string str)
        {
            // Removes every '{' and '}' anywhere in the string, e.g. "{abc}" becomes "abc"; a null
            // string throws.
            return str.Replace("{", string.Empty).Replace("}", string.Empty);
        }

        public static string ToUpperFirst(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            // Only the first character changes, using the invariant culture; e.g. "hello" gives
            // "Hello".
            return char.ToUpperInvariant(text[0]) + text.Substring(1,text.Length - 1);
        }

        public static string AddQueryParameterToUrl(this string inputUrl, string parameterName, string parameterValue)
        {
            //if parameters is incorrect, return original url
            if (string.IsNullOrWhiteSpace(parameterName) || string.IsNullOrWhiteSpace(parameterValue))
            {
                return inputUrl;
            }

            string signParam = "?";

            //if url already contains parameter, we must use "&" symbol instead of "?"
            if (inputUrl.Contains("?"))
            {
                signParam = "&";
            }

            //add additional parameter to url
            signParam = signParam + parameterName + "=" + parameterValue;

            return inputUrl + signParam;
        }

        /// <summary>
        /// Joins two URL parts with exactly one '/' between them.
        /// </summary>
        public static string CombineUrl(this string baseUrl, string relativePart)
        {
            if (string.IsNullOrEmpty(baseUrl))
            {
                return relativePart;
            }

            if (string.IsNullOrEmpty(relativePart))
            {
                return baseUrl;
            }

            // Exactly one slash remains at the join, e.g. "h/" and "/p" give "h/p".
            return baseUrl.TrimEnd('/') + "/" + relativePart.TrimStart('/');
        }
    }
}
