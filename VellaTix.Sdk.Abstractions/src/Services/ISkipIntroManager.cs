/*
 * Skip-intro control around a settable PlayerModel. It loads markers from an
 * IMediaFileTimeMarkerTile, updates settings and toggles visibility.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface ISkipIntroManager
	{
		PlayerModel Model { get; set; }
		void PrepareToStartAsset();
		void UpdateSkipIntroSettings();
		void SetSkipIntroVisibility(bool isVisible);
		void LoadAsset(IMediaFileTimeMarkerTile mediaFileTimeMarkerTile);
	}
}
