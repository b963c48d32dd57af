using System;
using System.Linq;

namespace VellaTix.Sdk.Portable.Extensions
{
    /// <summary>
    /// Sets a URI's query from keys with one or more values each ("key=value&amp;key=value2");
    /// an empty value gives the bare key ("webView").
    /// </summary>
    public static class UriBuilderExtensions
    {
        public static void SetQueryParams(this UriBuilder builder, ILookup<string, string> parameters)
        {
            var pairs = parameters
                .SelectMany(group => group.Select(value => string.IsNullOrEmpty(value)
                    ? Uri.EscapeDataString(group.Key)
                    : Uri.EscapeDataString(group.Key) + "=" + Uri.EscapeDataString(value)));
            builder.Query = string.Join("&", pairs);
        }
    }
}
