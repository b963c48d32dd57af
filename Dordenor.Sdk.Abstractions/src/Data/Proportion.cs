/*
 * Integer numerator and denominator, with no check that Denominator is non-zero.
 */
namespace Dordenor.Sdk.Abstractions.Data
{
	public class Proportion
	{
		public int Numerator { get; set; }

		public int Denominator { get; set; }
	}
}
