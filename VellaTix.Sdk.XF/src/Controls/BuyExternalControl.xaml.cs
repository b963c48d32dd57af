/*
 * Holds four bindable styling values for a XAML-defined Grid control: a color and a size for an
 * inside icon and an outside icon. Each CLR property wraps its BindableProperty store. Setters
 * ignore unchanged values, then store and announce the change.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
namespace VellaTix.Sdk.XF.Controls
{
	public partial class BuyExternalControl : Grid
	{
		/// <summary>
		/// Defaults are white inside and black outside, and all four properties register two-way
		/// binding.
		/// </summary>
		public static readonly BindableProperty InsideIconColorProperty = 
            BindableProperty.Create ("InsideIconColor", typeof(Color), typeof(BuyExternalControl), Color.White, BindingMode.TwoWay );
	
		public static readonly BindableProperty OutsideIconColorProperty = 
            BindableProperty.Create ("OutsideIconColor", typeof(Color), typeof(BuyExternalControl), Color.Black, BindingMode.TwoWay );
	
		/// <summary>
		/// Sizes default to 0 until set.
		/// </summary>
		public static readonly BindableProperty OutsideIconSizeProperty = 
            BindableProperty.Create ("OutsideIconSize", typeof(double), typeof(BuyExternalControl), (double)0, BindingMode.TwoWay );

		public static readonly BindableProperty InsideIconSizeProperty = 
            BindableProperty.Create ("InsideIconSize", typeof(double), typeof(BuyExternalControl), (double)0, BindingMode.TwoWay );

        public BuyExternalControl ()
		{
			// Builds the children declared in the companion XAML file.
			InitializeComponent ();
		}

		public Color InsideIconColor {
			get {
				return (Color)GetValue (InsideIconColorProperty);
			}
			set {
				// Bindings write through SetValue directly, so this equality shortcut only applies
				// to assignments from code.
				if (EqualityComparer<Color>.Default.Equals (InsideIconColor, value))
					return;
				SetValue (InsideIconColorProperty, value);
				OnPropertyChanged ("InsideIconColor");
			}
		}
	
		public Color OutsideIconColor {
			get {
				return (Color)GetValue (OutsideIconColorProperty);
			}
			set {
				if (EqualityComparer<Color>.Default.Equals (OutsideIconColor, value))
					return;
				SetValue (OutsideIconColorProperty, value);
				OnPropertyChanged ("OutsideIconColor");
			}
		}

        public double OutsideIconSize {
			get {
				return (double)GetValue (OutsideIconSizeProperty);
			}
			set {
				// Exact double comparison: 12.0 against 12.0 returns early, while 12.0 against
				// 12.5 stores and notifies.
				if (OutsideIconSize == value)
					return;
				SetValue (OutsideIconSizeProperty, value);
				OnPropertyChanged ("OutsideIconSize");
			}
		}

		public double InsideIconSize {
			get {
				return (double)GetValue (InsideIconSizeProperty);
			}
			set {
				if (InsideIconSize == value)
					return;
				SetValue (InsideIconSizeProperty, value);
				OnPropertyChanged ("InsideIconSize");
			}
		}
	}
}
