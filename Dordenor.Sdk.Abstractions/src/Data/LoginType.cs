/*
 * Login kinds; Autologin is 0, so a default value reads as Autologin.
 */
namespace Dordenor.Sdk.Abstractions.Data
{
	public enum LoginType
	{
		Autologin,

		RefreshToken,

		Unspecified
	}
}
