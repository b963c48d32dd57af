/*
 * Declares the bindable properties and constructor of a Grid-based cell that exposes a command and
 * a UserProductOnSettingsModel tile for bindings.
 */
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VellaTix.Sdk.XF.Tiles.Models;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	[DesignTimeVisible(false)]
	public partial class SettingsIosProductsSectionCell : Grid
	{
		#region BindableProperties
		/// <summary>
		/// Registered under the name of SettingsIosProductsSectionCommand through nameof, so
		/// bindings must use that name; default null, one-way.
		/// </summary>
		public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(SettingsIosProductsSectionCommand), typeof(ICommand), typeof(SettingsIosProductsSectionCell), null, BindingMode.OneWay);
		/// <summary>
		/// Registered under the name SettingsTile.
		/// </summary>
		public static readonly BindableProperty TileProperty = BindableProperty.Create(nameof(SettingsTile), typeof(UserProductOnSettingsModel), typeof(SettingsIosProductsSectionCell), null, BindingMode.OneWay);
		#endregion

		public SettingsIosProductsSectionCell()
		{
			// Builds the children declared in XAML, which the XamlCompilation attribute compiles
			// ahead of time.
			InitializeComponent();
		}
	}
}
