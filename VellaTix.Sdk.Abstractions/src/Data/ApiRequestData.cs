using System;
using System.Collections.Generic;
using System.Threading;
using Newtonsoft.Json;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// Everything the HTTP layer needs to send one request, besides its arguments.
    /// </summary>
    public class ApiRequestData
    {
        /// <summary>Default version segment, always stored with a trailing slash.</summary>
        private string apiVersion = "v1/";

        public ApiRequestData()
        {
            RequestId = Guid.NewGuid();
        }

        /// <summary>Whether the request may be repeated when the network seems unstable.</summary>
        public bool AllowRepeat { get; set; } = true;

        public string TargetUrl { get; set; }

        public string ApiVersion
        {
            get => apiVersion;
            set
            {
                apiVersion = value;
                if (!apiVersion.EndsWith("/")) apiVersion += "/";
            }
        }

        public IApiDataSerializer DataSerializer { get; set; }

        public Dictionary<string, string> PropertiesMap { get; set; }

        public Dictionary<Type, Func<string, object, string>> SerializerFuncs { get; set; }

        public JsonSerializerSettings JsonSerializerSettings { get; set; }

        public Guid RequestId { get; set; }

        public CancellationToken? CancellationToken { get; set; }

        /// <summary>Only these fields are returned.</summary>
        public string Fields { get; set; }

        /// <summary>All fields except these are returned.</summary>
        public string FieldsFilter { get; set; }
    }

    public class ApiRequestData<TArgs> : ApiRequestData
    {
        public ApiRequestData()
        {
        }

        public ApiRequestData(string targetUrl, TArgs apiRequestArgs)
        {
            TargetUrl = targetUrl;
            ApiRequestArgs = apiRequestArgs;
        }

        public TArgs ApiRequestArgs { get; set; }

        /// <summary>
        /// The same request for the Dordenor HTTP layer (HttpClientService).
        /// </summary>
        public static explicit operator Dordenor.Sdk.Abstractions.Data.ApiRequestData<TArgs>(ApiRequestData<TArgs> requestData)
            => SameNamedMembers.CopyTo(requestData, new Dordenor.Sdk.Abstractions.Data.ApiRequestData<TArgs>());
    }
}
