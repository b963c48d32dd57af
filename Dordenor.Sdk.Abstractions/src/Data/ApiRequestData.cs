using System;
using System.Collections.Generic;
using System.Threading;
using Dordenor.Sdk.Abstractions.Services;
using Newtonsoft.Json;

// ReSharper disable once CheckNamespace
namespace Dordenor.Sdk.Abstractions.Data
{
	public class ApiRequestData<TArgs>
	{
		/// <summary>
		/// Default version segment, always stored with a trailing slash.
		/// </summary>
		private string apiVersion = "v1/";

		/// <summary>
		/// Indicates whether repeat request on the server-side if unstability of the net was suspected
		/// </summary>
		public bool AllowRepeat { get; set; } = true;

		public ApiRequestData()
		{
			// Each instance gets a new Guid unless RequestId is overwritten later.
			RequestId = Guid.NewGuid();
		}

		public TArgs ApiRequestArgs { get; set; }

		public string TargetUrl { get; set; }

		/// <summary>
		/// Target api host version (default v1)
		/// </summary>
		public string ApiVersion
		{
			get => apiVersion;
			set
			{
				apiVersion = value;
				// Appends a missing slash: "v2" becomes "v2/", while "v2/" stays as is. Assigning
				// null throws here because EndsWith is called on it.
				if (!apiVersion.EndsWith("/")) apiVersion += "/";
			}
		}

		public IApiDataSerializer DataSerializer { get; set; }

		public Dictionary<string, string> PropertiesMap { get; set; }

		public Dictionary<Type, Func<string, object, string>> SerializerFuncs { get; set; }

		/// <summary>
		/// Settings used for request arguments serialization
		/// </summary>
		public JsonSerializerSettings JsonSerializerSettings { get; set; }

		/// <summary>
		/// Request guid used to track request
		/// </summary>
		public Guid RequestId { get; set; }

		/// <summary>
		/// To use pass not default token
		/// </summary>
		public CancellationToken? CancellationToken { get; set; }

		/// <summary>
		/// Filter to return only those fields that are required
		/// </summary>
		public string Fields { get; set; }

		/// <summary>
		/// Filter to return all fields except those requested
		/// </summary>
		public string FieldsFilter { get; set; }
	}
}
