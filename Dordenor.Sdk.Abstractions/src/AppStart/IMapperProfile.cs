/*
 * Contract with a single parameterless Configure method for a mapper profile.
 */
namespace Dordenor.Sdk.Abstractions.AppStart
{
	public interface IMapperProfile
	{
		void Configure();
	}
}
