/*
 * Product data options whose values come from MovieFlags: None, CustomAttributes and Images.
 */
namespace Dordenor.Video.Contracts.Messages
{
	public enum ProductFlags
	{
		None					= MovieFlags.None,
		CustomAttributes		= MovieFlags.CustomAttributes,
		Images					= MovieFlags.Images,
	}
}
