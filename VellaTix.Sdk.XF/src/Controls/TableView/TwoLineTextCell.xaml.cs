/*
 * Defines a table cell whose state lives in bindable properties: two text lines, a visibility
 * flag, a disabled flag and a command, each exposed through a static property field for binding.
 * Every setter compares the incoming value with the stored one and returns early on a match, so
 * repeated assignments neither store nor notify. The constructor loads the cell's XAML-defined
 * layout through InitializeComponent.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls.TableView {
	[SuppressMessage("ReSharper", "StringLiteralTypo")]
	public partial class TwoLineTextCell : ViewCell {
		#region text

		/// <summary>
		/// Defaults to an underscore on iOS and an empty string elsewhere; the platform check runs
		/// once, when the static field is initialized.
		/// </summary>
		public static BindableProperty FirstLineTextProperty = BindableProperty.Create(
			nameof(FirstLineText),
			typeof(string),
			typeof(TwoLineTextCell),
			Device.RuntimePlatform == Device.iOS ? "_" : string.Empty
		);
		public string FirstLineText {
			get {
				return ( string )GetValue(FirstLineTextProperty);
			}
			set {
				// Ordinal comparison counts a change in letter case as a change, and null equals
				// null, so assigning null twice stores it only once.
				if(string.Equals(this.FirstLineText, value, StringComparison.Ordinal)) {
					return;
				}

				SetValue(FirstLineTextProperty, value);
				// With no argument, OnPropertyChanged receives the calling property's name,
				// FirstLineText here, through CallerMemberName.
				OnPropertyChanged();
			}
		}

		public static BindableProperty SecondLineTextProperty = BindableProperty.Create(
			nameof(SecondLineText),
			typeof(string),
			typeof(TwoLineTextCell),
			Device.RuntimePlatform == Device.iOS ? "_" : string.Empty
		);
		public string SecondLineText {
			get {
				return ( string )GetValue(SecondLineTextProperty);
			}
			set {
				if(string.Equals(this.SecondLineText, value, StringComparison.Ordinal)) {
					return;
				}

				SetValue(SecondLineTextProperty, value);
				OnPropertyChanged();
			}
		}

		#endregion text
		
		#region visibility

		public static BindableProperty IsVisibleProperty = BindableProperty.Create(
			nameof(IsVisible),
			typeof(bool),
			typeof(TwoLineTextCell),
			true
		);
		public new bool IsVisible {
			get {
				return ( bool )GetValue(IsVisibleProperty);
			}
			set {
				if(this.IsVisible == value) {
					return;
				}

				SetValue(IsVisibleProperty, value);
				OnPropertyChanged();
			}
		}

		#endregion visibility

		#region disabled

		public static BindableProperty IsDisabledProperty = BindableProperty.Create(
			nameof(IsDisabled),
			typeof(bool),
			typeof(TwoLineTextCell),
			false
		);
		public bool IsDisabled {
			get {
				return ( bool )GetValue(IsDisabledProperty);
			}
			set {
				if(this.IsDisabled == value) {
					return;
				}

				SetValue(IsDisabledProperty, value);
				OnPropertyChanged();
			}
		}

		#endregion disabled

		#region command

		public static BindableProperty CommandProperty = BindableProperty.Create(
			nameof(Command),
			typeof(ICommand),
			typeof(TwoLineTextCell),
			null
		);
		public ICommand Command {
			get {
				return ( ICommand )GetValue(CommandProperty);
			}
			set {
				// The static object.Equals handles null on either side, so clearing an already
				// null Command returns early instead of throwing.
				if(object.Equals(this.Command, value)) {
					return;
				}

				SetValue(CommandProperty, value);
				OnPropertyChanged();
			}
		}

		#endregion command

		[SuppressMessage("ReSharper", "StringLiteralTypo")]
		public TwoLineTextCell() {
			InitializeComponent();
		}
	}
}
