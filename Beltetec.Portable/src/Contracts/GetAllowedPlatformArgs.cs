/*
 * Request arguments sent when asking the server for the allowed platform.
 */
namespace Beltetec.Portable.Contracts
{
	public class GetAllowedPlatformArgs
	{
		public string IpAddress { get; set; }
		public string PlatformCodename { get; set; }
	}
}
