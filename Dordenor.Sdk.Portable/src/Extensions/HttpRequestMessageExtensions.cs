/*
 * Rebuilds an HTTP request with a current token. CreateCopy copies method, URI, version, headers
 * and properties into a new HttpRequestMessage, rewriting token values in the URI for GET or in
 * the given body text for POST. Both rewrites use one regex and report failures to Sentry as
 * warnings, keeping the unmodified value.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace Dordenor.Sdk.Portable.Extensions
{
    public static class HttpRequestMessageExtensions
    {
        /// <summary>
        /// Matches "Token" plus optional word characters and any quote, colon, equals or backslash
        /// separators as group 1, followed by a GUID-shaped hex value; matching ignores case.
        /// </summary>
        private static readonly Regex tokenRegex =
            new Regex("(Token(\\w*)?[\":=\\\\]*)([0-9a-f]{8}[-]([0-9a-f]{4}[-]){3}[0-9a-f]{12}?)",
                RegexOptions.IgnoreCase);

        public static HttpRequestMessage CreateCopy(this HttpRequestMessage inputRequest, string requestStringContent,
            string currentToken)
        {
            // Other methods, and POST requests without body text, reuse the original content
            // object.
            var resultContent = inputRequest.Content;

            var requestUri = inputRequest.RequestUri;

            if (inputRequest.Method == HttpMethod.Get)
                requestUri = UpdateTokenInRequestUri(requestUri, currentToken);
            else if (inputRequest.Method == HttpMethod.Post && !string.IsNullOrWhiteSpace(requestStringContent))
            {
                resultContent = UpdateTokenInHttpContent(requestStringContent, currentToken);
                // The new StringContent takes the original content type when there was one, and
                // otherwise keeps its own default.
                resultContent.Headers.ContentType = inputRequest.Content?.Headers.ContentType ?? resultContent.Headers.ContentType;
            }

            var result = new HttpRequestMessage
            {
                Content = resultContent,
                Method = inputRequest.Method,
                RequestUri = requestUri,
                Version = inputRequest.Version
            };

            foreach (var pair in inputRequest.Headers)
                result.Headers.Add(pair.Key, pair.Value);

            foreach (var pair in inputRequest.Properties)
                result.Properties.Add(pair.Key, pair.Value);

            return result;
        }

        private static Uri UpdateTokenInRequestUri(Uri requestUri, string currentToken)
        {
            try
            {
                var uri = requestUri.ToString();
                // "$1" keeps the matched prefix and replaces only the GUID, e.g.
                // "?accessToken=<old guid>" becomes "?accessToken=<currentToken>".
                uri = tokenRegex.Replace(uri, "$1" + currentToken);
                requestUri = new Uri(uri);
            }
            catch (Exception ex)
            {
                ex.SendToSentry(Sentry.Data.ErrorLevel.Warning);
            }

            return requestUri;
        }

        private static HttpContent UpdateTokenInHttpContent(string requestStringContent, string currentToken)
        {
            try
            {
                requestStringContent = tokenRegex.Replace(requestStringContent, "$1" + currentToken);
            }
            catch (Exception ex)
            {
                ex.SendToSentry(Sentry.Data.ErrorLevel.Warning);
            }

            return new StringContent(requestStringContent);
        }
    }
}
