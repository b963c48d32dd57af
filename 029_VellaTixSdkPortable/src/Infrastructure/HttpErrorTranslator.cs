using System.Net;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Infrastructure
{
    // The VellaTix copy of Dordenor.Sdk.Portable.Infrastructure.HttpErrorTranslator (018).
    public static class HttpErrorTranslator
    {
        public static string GetErrorMsgForHttpCode(HttpStatusCode httpCode, IStringsService stringsService)
        {
            return stringsService.Format($"sdk.http{(int)httpCode}");
        }
    }
}
