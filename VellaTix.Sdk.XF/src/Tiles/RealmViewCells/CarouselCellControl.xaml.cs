/*
 * Carousel cell that exposes the nested grid view from its XAML through NativeGridView, with a
 * bindable cell height and item template selector. Each setter returns early when the value is
 * equal, so change notification fires only on a real change.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
	public partial class CarouselCellControl
	{
		public static readonly BindableProperty CellHeightProperty =
			BindableProperty.Create(nameof(CellHeight), typeof(double), typeof(CarouselCellControl));

		public static readonly BindableProperty ItemTemplateProperty =
			BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplateSelector), typeof(CarouselCellControl));

		private DordenorGridViewControl.DordenorGridView nativeGridView;

		public DordenorGridViewControl.DordenorGridView NativeGridView
		{
			get { return nativeGridView; }
			set
			{
				if (Equals(nativeGridView, value)) return;
				nativeGridView = value;
				OnPropertyChanged();
			}
		}

		public CarouselCellControl()
		{
			InitializeComponent();

			// Must run after InitializeComponent, which builds the XAML content the nested grid
			// view comes from.
			NativeGridView = NestedGridView;
		}

		public double CellHeight
		{
			get => (double) GetValue(CellHeightProperty);
			set
			{
				// Uses == on doubles, so a NaN never counts as equal and is always stored and
				// announced again.
				if (CellHeight == value) return;
				SetValue(CellHeightProperty, value);
				OnPropertyChanged();
			}
		}

		public DataTemplateSelector ItemTemplate
		{
			get => (DataTemplateSelector) GetValue(ItemTemplateProperty);
			set
			{
				// The static Equals accepts a null selector on either side.
				if (Equals(ItemTemplate, value)) return;
				SetValue(ItemTemplateProperty, value);
				OnPropertyChanged();
			}
		}
	}
}
