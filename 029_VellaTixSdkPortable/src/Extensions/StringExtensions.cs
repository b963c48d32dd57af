namespace VellaTix.Sdk.Portable.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// The text with its first character upper-cased (invariant culture); null and "" stay as they are.
        /// </summary>
        public static string ToUpperFirst(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            return char.ToUpperInvariant(text[0]) + text.Substring(1, text.Length - 1);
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

            return baseUrl.TrimEnd('/') + "/" + relativePart.TrimStart('/');
        }
    }
}
