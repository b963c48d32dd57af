/*
 * Empty abstract base for configuration types; DordenorSdkConfiguration derives from it and adds
 * no inherited members.
 */
namespace Dordenor.Sdk.Abstractions.Data
{
	public abstract class AppConfiguration
	{
	}
}
