/*
 * Overrides device-level UI and ad flags of the base config: logout on all devices stays off by
 * default, and the other six flags listed default to on.
 */
using VellaTix.Sdk.Portable.Data;

namespace Beltetec.Portable.Data
{
	public class BeltetecDeviceConfig : DeviceConfig
	{
		public override bool IsLogoutAllDevicesEnabled { get; set; } 
		public override bool IsShowingLogoOnVodPlayer { get; set; } = true;
		public override bool ShowSkipAdOnAndroid { get; set; } = true;
		public override bool IsShowMoreArrowAlwaysVisible { get; set; } = true;
		public override bool IsTitleLogoHidden { get; set; } = true;
		public override bool HideBackButtonTitle { get; set; } = true;
		public override bool AreAdsForLiveEnabled { get; set; } = true;
	}
}
