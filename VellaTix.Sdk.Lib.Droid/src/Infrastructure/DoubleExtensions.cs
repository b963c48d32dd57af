/*
 * Converts a double to float, mapping NaN to 1 rather than to float NaN.
 */
namespace VellaTix.Sdk.Lib.Droid.Infrastructure
{
	public static class DoubleExtensions
	{
		public static float ToFloat(this double number)
		{
			return double.IsNaN(number) ? 1f : (float)number;
		}
	}
}
