/*
 * Pairs an IP address with a date, both kept as strings; they are set through the constructor and
 * can't be changed from outside.
 */
namespace Dordenor.Sdk.Abstractions.Data
{
	public class CheckMyIpResult
	{
		public CheckMyIpResult(string ipAddress, string date)
		{
			IpAddress = ipAddress;
			Date = date;
		}

		public string IpAddress { get; private set; }

		public string Date { get; private set; }
	}
}
