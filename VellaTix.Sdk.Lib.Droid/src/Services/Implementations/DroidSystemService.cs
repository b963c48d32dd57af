/*
 * Closes the app by killing its own process, and reads the current activity's font scale, falling
 * back to 1 if any link in that chain is null.
 */
using Android.Content;
using Android.Runtime;
using VellaTix.Sdk.Abstractions.Services;
using Xamarin.Essentials;

namespace VellaTix.Sdk.Lib.Droid.Services.Implementations
{
	public class DroidSystemService : ISystemService, Dordenor.Sdk.Abstractions.Services.ISystemService
	{
		public void CloseApp()
		{
			Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
		}

		public double GetSystemFontScale()
		{
			var fontScale = Platform.CurrentActivity?.Resources?.Configuration?.FontScale ?? 1;

			return fontScale;
		}
	}
}
