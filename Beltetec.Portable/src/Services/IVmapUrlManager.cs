/*
 * Contract for appending extra parameters to a VMAP ad URL.
 */
namespace Beltetec.Portable.Services
{
	public interface IVmapUrlManager
	{
		string JoinAdditionalParameters(string vmapUrl);
	}
}
