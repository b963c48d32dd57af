/*
 * Bindable position indicator: an index and whether it is selected.
 */
namespace Dordenor.Sdk.Abstractions.Models
{
	public class PositionIndicatorModel : BaseModel
	{
		public int Index { get; set; }

		public bool IsSelected { get; set; }
	}
}
