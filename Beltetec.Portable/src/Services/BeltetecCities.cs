/*
 * Holds the city names deserialized from the bootstrap cities setting.
 */
using System.Collections.Generic;

namespace Beltetec.Portable.Services
{
	public class BeltetecCities
	{
		public List<string> Cities { get; set; }
	}
}
