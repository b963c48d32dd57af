using System.Diagnostics;
using Newtonsoft.Json;

namespace VellaTix.Sdk.Portable.Infrastructure
{
    // The VellaTix copy of Dordenor.Sdk.Portable.Infrastructure.StandardJsonSerializerSettings (018):
    // long (CLR) names, and a field that fails to (de)serialize is skipped instead of failing the call.
    public class StandardJsonSerializerSettings : JsonSerializerSettings
    {
        public StandardJsonSerializerSettings()
        {
            ContractResolver = new LongNameContractResolver();
            Error = (sender, args) =>
            {
                args.ErrorContext.Handled = true;
                Trace.WriteLine($"JSON error at {args.ErrorContext.Path}: {args.ErrorContext.Error?.Message}");
            };
        }
    }
}
