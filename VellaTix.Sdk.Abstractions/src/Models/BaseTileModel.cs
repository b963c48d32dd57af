/*
 * Observable tile model in which each setter compares the new value with its backing field. Only
 * on a change does it store the value and call the inherited NotifyPropertyChanged with a
 * preallocated event argument from the nested Property class. Assigning the current value again
 * raises nothing. The state covers identity (Id, Type, Codename, OriginEntityId), mobile layout
 * kinds, tile width and height, an image role and an untyped extra payload.
 */
using System.ComponentModel;
using Dordenor.Modules.Mobile.Data;

namespace VellaTix.Sdk.Abstractions.Models
{
	[PropertyChanged.DoNotNotify] // its setters already notify (they are the woven form)
	public class BaseTileModel : BaseModel, IBaseTileModel
	{
		private string codename;

		private string id;

		private string type;

		private string mobileKind;

		private int originEntityId;

		private string mobileLayoutKind;

		private double tileWidth;

		private double tileHeight;

		private ImageRole imageRole;

		private object additionalData;

		public string Codename
		{
			get
			{
				return codename;
			}
			set
			{
				BaseTileModel baseTileModel = this;
				// String == compares by value and ordinally, so null and "" count as different and
				// switching between them raises a notification.
				if (!(codename == value))
				{
					codename = value;
					// The field is written before notifying so handlers that read Codename already
					// see the new value.
					baseTileModel.NotifyPropertyChanged(Property.Codename);
				}
			}
		}

		public string Id
		{
			get
			{
				return id;
			}
			set
			{
				BaseTileModel baseTileModel = this;
				if (!(id == value))
				{
					id = value;
					baseTileModel.NotifyPropertyChanged(Property.Id);
				}
			}
		}

		public string Type
		{
			get
			{
				return type;
			}
			set
			{
				BaseTileModel baseTileModel = this;
				if (!(type == value))
				{
					type = value;
					baseTileModel.NotifyPropertyChanged(Property.Type);
				}
			}
		}

		public string MobileKind
		{
			get
			{
				return mobileKind;
			}
			set
			{
				BaseTileModel baseTileModel = this;
				if (!(mobileKind == value))
				{
					mobileKind = value;
					baseTileModel.NotifyPropertyChanged(Property.MobileKind);
				}
			}
		}

		public int OriginEntityId
		{
			get
			{
				return originEntityId;
			}
			set
			{
				BaseTileModel baseTileModel = this;
				// The early return leaves the field and listeners untouched when the integer is
				// unchanged.
				if (originEntityId == value)
				{
					return;
				}
				originEntityId = value;
				baseTileModel.NotifyPropertyChanged(Property.OriginEntityId);
			}
		}

		public string MobileLayoutKind
		{
			get
			{
				return mobileLayoutKind;
			}
			set
			{
				BaseTileModel baseTileModel = this;
				if (!(mobileLayoutKind == value))
				{
					mobileLayoutKind = value;
					baseTileModel.NotifyPropertyChanged(Property.MobileLayoutKind);
				}
			}
		}

		public double TileWidth
		{
			get
			{
				return tileWidth;
			}
			set
			{
				BaseTileModel baseTileModel = this;
				// Double comparison is exact, so any difference notifies. A field holding NaN
				// notifies on every assignment of NaN, because NaN never equals itself.
				if (tileWidth == value)
				{
					return;
				}
				tileWidth = value;
				baseTileModel.NotifyPropertyChanged(Property.TileWidth);
			}
		}

		public double TileHeight
		{
			get
			{
				return tileHeight;
			}
			set
			{
				BaseTileModel baseTileModel = this;
				if (tileHeight == value)
				{
					return;
				}
				tileHeight = value;
				baseTileModel.NotifyPropertyChanged(Property.TileHeight);
			}
		}

		public ImageRole ImageRole
		{
			get
			{
				return imageRole;
			}
			set
			{
				BaseTileModel baseTileModel = this;
				// Enum values compare by their underlying number, so only a different role
				// notifies.
				if (imageRole != value)
				{
					imageRole = value;
					baseTileModel.NotifyPropertyChanged(Property.ImageRole);
				}
			}
		}

		public object AdditionalData
		{
			get
			{
				return additionalData;
			}
			set
			{
				BaseTileModel baseTileModel = this;
				// object.Equals is true when both are null or the same reference, and otherwise
				// uses the stored value's Equals. A boxed 5 replaced by another boxed 5 stays
				// silent, while a new List with the same items still notifies because List keeps
				// reference equality.
				if (!object.Equals(additionalData, value))
				{
					additionalData = value;
					baseTileModel.NotifyPropertyChanged(Property.AdditionalData);
				}
			}
		}

		/// <summary>Cached event arguments, one per notifying property.</summary>
		private static class Property
		{
			/// <summary>
			/// Each instance is built once and reused on every change, so setters allocate nothing.
			/// The nameof strings keep the event names matched to the properties that bindings
			/// listen for.
			/// </summary>
			public static readonly PropertyChangedEventArgs Codename = new PropertyChangedEventArgs(nameof(BaseTileModel.Codename));
			public static readonly PropertyChangedEventArgs Id = new PropertyChangedEventArgs(nameof(BaseTileModel.Id));
			public static readonly PropertyChangedEventArgs Type = new PropertyChangedEventArgs(nameof(BaseTileModel.Type));
			public static readonly PropertyChangedEventArgs MobileKind = new PropertyChangedEventArgs(nameof(BaseTileModel.MobileKind));
			public static readonly PropertyChangedEventArgs OriginEntityId = new PropertyChangedEventArgs(nameof(BaseTileModel.OriginEntityId));
			public static readonly PropertyChangedEventArgs MobileLayoutKind = new PropertyChangedEventArgs(nameof(BaseTileModel.MobileLayoutKind));
			public static readonly PropertyChangedEventArgs TileWidth = new PropertyChangedEventArgs(nameof(BaseTileModel.TileWidth));
			public static readonly PropertyChangedEventArgs TileHeight = new PropertyChangedEventArgs(nameof(BaseTileModel.TileHeight));
			public static readonly PropertyChangedEventArgs ImageRole = new PropertyChangedEventArgs(nameof(BaseTileModel.ImageRole));
			public static readonly PropertyChangedEventArgs AdditionalData = new PropertyChangedEventArgs(nameof(BaseTileModel.AdditionalData));
		}
	}
}
