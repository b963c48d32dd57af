/*
 * Extends AppConfiguration with two Android bottom navigation bar flags; both start as false.
 */
namespace Dordenor.Sdk.Abstractions.Data
{
	public class DordenorSdkConfiguration : AppConfiguration
	{
		public bool AndroidBottomNavigationBarEnabled { get; set; }

		public bool AndroidBottomNavigationBarShiftEffectEnabled { get; set; }
	}
}
