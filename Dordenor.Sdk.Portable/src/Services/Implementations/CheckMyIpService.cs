/*
 * Gets the device's public IP details by sending a GET for the relative path "checkmyip" to a host
 * read from settings, retried through the repeat-action service, and deserializing the JSON body
 * into CheckMyIpResult. The constructor sets the base address, and IsInitializedCorrectly reads
 * the setting again while the address is still missing or not well formed. No connection, a
 * non-success status and any thrown exception all give null instead of an error.
 */
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Exceptions;
using Dordenor.Sdk.Abstractions.Services;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
	public class CheckMyIpService : ICheckMyIpService, IDisposable
	{
		private const string serviceName = "checkmyip";

		private readonly IConnectionStateManager connectionStateManager;
		private readonly IRepeatActionService repeatActionService;
		private readonly ISettingsManager settingsManager;
		readonly HttpClient httpClient = new HttpClient();

		private bool isDisposed;

		public CheckMyIpService(IConnectionStateManager connectionStateManager, IRepeatActionService repeatActionService, ISettingsManager settingsManager)
		{
			this.connectionStateManager = connectionStateManager;
			this.repeatActionService = repeatActionService;
			this.settingsManager = settingsManager;
			string ipCheckHostUrl = settingsManager.GetSetting<string>("Belberel.IpRestriction.Common.Config.IpCheckHostUrl");
			SetApiBaseUrl(ipCheckHostUrl);
		}

		public bool IsInitializedCorrectly
		{
			get
			{
				// A missing or malformed address gets one more read of the setting, so a value
				// that appears after construction is still picked up.
				if (!(httpClient.BaseAddress?.IsWellFormedOriginalString() ?? false))
				{
					var ipCheckHostUrl = settingsManager.GetSetting<string>("Belberel.IpRestriction.Common.Config.IpCheckHostUrl");
					SetApiBaseUrl(ipCheckHostUrl);
				}
				return httpClient.BaseAddress?.IsWellFormedOriginalString() ?? false;
			}
		}

		public async Task<CheckMyIpResult> GetMyIpAsync()
		{
			if (httpClient.BaseAddress == null) return null;

			try
			{
				if (!connectionStateManager.IsConnectedToInternet)
				{
					throw new NoConnectionException();
				}

				var myIpResult = await repeatActionService.RepeatHttpRequestAsync(() => httpClient.GetAsync(serviceName), TimeSpan.FromMilliseconds(500), 3)
					.ConfigureAwait(false);

				if (myIpResult.IsSuccessStatusCode)
				{
					return JsonConvert.DeserializeObject<CheckMyIpResult>(await myIpResult.Content.ReadAsStringAsync()
						.ConfigureAwait(false));
				}

				return null;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Set check my ip api address
		/// </summary>
		/// <param name="apiBaseUrl">Api address.</param>
		public void SetApiBaseUrl(string apiBaseUrl)
		{
			if (string.IsNullOrWhiteSpace(apiBaseUrl))
			{
				return;
			}

			if (!apiBaseUrl.EndsWith("/"))
			{
				apiBaseUrl += "/";
			}

			if (Uri.TryCreate(apiBaseUrl, UriKind.Absolute, out var apiBaseUri))
			{
				httpClient.BaseAddress = apiBaseUri;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		void Dispose(bool disposing)
		{
			if (isDisposed)
			{
				return;
			}

			if (disposing)
			{
				httpClient.Dispose();
			}

			isDisposed = true;
		}
	}
}
