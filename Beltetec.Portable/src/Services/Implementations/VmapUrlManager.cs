/*
 * Adds playback context to a VMAP ad URL when a player scope is live and its model has asset
 * details. It swaps the adverts path segment for the Beltetec one, then sets the duration in
 * seconds and a deep link built from the portal URL setting as query parameters. Any failure is
 * reported to Sentry, and the URL is returned as it stood at that point, which may already have
 * the path swapped.
 */
using System;
using System.Collections.Specialized;
using System.Web;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.XF.Services.Implementations;

namespace Beltetec.Portable.Services.Implementations
{
	public class VmapUrlManager : IVmapUrlManager
	{
		private readonly ISettingsManager settingsManager;
		private readonly IPlayerManagerService playerManagerService;

		private const string Duration = "durationSeconds";
		private const string PageUrl = "pageUrl";
		private const string StandardAdvertsMethod = "/Adverts/";
		private const string BeltetecAdvertsMethod = "/DorvoRaAdverts/";

		public VmapUrlManager(IPlayerManagerService playerManagerService,
			ISettingsManager settingsManager)
		{
			this.playerManagerService = playerManagerService;
			this.settingsManager = settingsManager;
		}
		
		public string JoinAdditionalParameters(string vmapUrl)
		{
			if(vmapUrl == null || !playerManagerService.PlayerScopeIsLife)
				return vmapUrl;

			var playerService = playerManagerService.Resolve<IPlayerService>();
			
			if(playerService.Model?.AssetDetails == null)
				return vmapUrl;

			try
			{
				// A missing or non-string portal setting falls back to an empty base for the deep
				// link.
				var deepLink = DeepLinkManager.CreateDeepLinkUrl(settingsManager.GetSetting("Video.Urls.PortalUrl") as string ?? string.Empty,
					playerService.Model.AssetDetails);
				
				var duration = playerService.Model.AssetDetails.DurationSeconds;

				// A plain substring replace, so every "/Adverts/" anywhere in the URL, query
				// included, becomes "/DorvoRaAdverts/".
				vmapUrl = vmapUrl.Replace(StandardAdvertsMethod, BeltetecAdvertsMethod);
				
				var uriBuilder = new UriBuilder(vmapUrl);
				NameValueCollection query = HttpUtility.ParseQueryString(uriBuilder.Query);
				
				// Indexer assignment overwrites an existing value instead of adding a second key,
				// e.g. durationSeconds=30 becomes durationSeconds=5400 for a 5400-second asset.
				query[Duration] = duration.ToString();
				query[PageUrl] = deepLink;
			
				// ToString on the parsed collection URL-encodes the pairs, so the deep link is
				// escaped inside pageUrl.
				uriBuilder.Query = query.ToString();
				
				vmapUrl = uriBuilder.ToString();
			}
			catch (Exception exception)
			{
				exception.SendToSentry();
			}

			return vmapUrl;
		}
	}
}
