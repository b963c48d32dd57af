/*
 * Immutable pairing of a tile's id, type and optional mobile layout kind; each model-based
 * constructor forwards to the string constructor.
 */
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Tiles

{

	public struct TileIdTypePair

	{

		public TileIdTypePair(BaseTileDataModel tile, string mobileLayoutKind = null) : this(tile.Id, tile.Type, mobileLayoutKind)

		{

		}



		/// <summary>
		/// Unlike the one-argument model overload, this takes the layout kind from the caller, not
		/// from the tile.
		/// </summary>
		public TileIdTypePair(IBaseTileModel tile, string mobileLayoutKind) : this(tile.Id, tile.Type, mobileLayoutKind)

		{

		}



		public TileIdTypePair(IBaseTileModel tile) : this(tile.Id, tile.Type, tile.MobileLayoutKind)

		{

		}



		public TileIdTypePair(string id, string type, string mobileLayoutKind = null)

		{

			Id = id;

			Type = type;

			MobileLayoutKind = mobileLayoutKind;

		}



		public string Id { get; }



		public string Type { get; }



		public string MobileLayoutKind { get; }

	}

}
