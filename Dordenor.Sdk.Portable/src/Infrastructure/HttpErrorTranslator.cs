/*
 * Turns an HTTP status into a strings-service key built from its number, e.g. NotFound gives
 * "sdk.http404".
 */
using System.Net;
using Dordenor.Sdk.Abstractions.Services;

namespace Dordenor.Sdk.Portable.Infrastructure
{
    public static class HttpErrorTranslator
    {
        public static string GetErrorMsgForHttpCode(HttpStatusCode httpCode, IStringsService stringsService)
        {
            return  stringsService.Format($"sdk.http{(int)httpCode}");
        }
    }
}
