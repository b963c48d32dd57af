/*
 * Lists image sort orders: by order number or by IsMain, each ascending or descending.
 */
namespace Dordenor.Video.Contracts.Messages
{
	public enum ImagesSortOrder
	{
		OrderNumberAsc		= 0,
		OrderNumberDesc		= 1,
		IsMainAsc			= 2,
		IsMainDesc			= 3
	}
}
