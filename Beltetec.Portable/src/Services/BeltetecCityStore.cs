/*
 * Keeps the current city list in memory; Cities starts as null.
 */
namespace Beltetec.Portable.Services
{
	public class BeltetecCityStore : IBeltetecCityStore
	{
		public BeltetecCities BeltetecCities { get; set; } = new BeltetecCities();
	}
}
