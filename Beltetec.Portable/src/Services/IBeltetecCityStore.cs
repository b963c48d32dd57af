/*
 * Contract for the shared holder of the city list, which bootstrap handling replaces whole.
 */
namespace Beltetec.Portable.Services
{
	public interface IBeltetecCityStore
	{
		BeltetecCities BeltetecCities { get; set; }
	}
}
