/*
 * Json.NET settings that use LongNameContractResolver and an error handler that marks each error
 * as handled, so Json.NET continues instead of throwing, and reports the error to Sentry at Fatal
 * level.
 */
using Dordenor.Sdk.Portable.Extensions;
using Dordenor.Sdk.Portable.Sentry.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Dordenor.Sdk.Portable.Infrastructure
{
    public class StandardJsonSerializerSettings : JsonSerializerSettings
    {
        public StandardJsonSerializerSettings()
        {
            ContractResolver = new LongNameContractResolver();
            Error = (sender, args) =>
            {
                args.ErrorContext.Handled = true;
                var exSource = args.ErrorContext.Error;
                exSource?.SendToSentry();
            };
        }
    }
}
