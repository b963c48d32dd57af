/*
 * Bindable tile model implementing IBaseTileModel, with identity fields, layout kinds, tile size,
 * image role and free-form additional data. Its auto-properties contain no OnPropertyChanged
 * calls.
 */
using Dordenor.Modules.Mobile.Data;

namespace Dordenor.Sdk.Abstractions.Models
{
	public class BaseTileModel : BaseModel, IBaseTileModel
	{
		public string Codename { get; set; }

		public string Id { get; set; }

		public string Type { get; set; }

		public string MobileKind { get; set; }

		public int OriginEntityId { get; set; }

		public string MobileLayoutKind { get; set; }

		public double TileWidth { get; set; }

		public double TileHeight { get; set; }

		public ImageRole ImageRole { get; set; }

		public object AdditionalData { get; set; }
	}
}
