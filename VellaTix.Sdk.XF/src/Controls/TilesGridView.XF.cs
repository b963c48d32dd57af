/*
 * Content view whose layout comes from the XAML file named in its attribute and is loaded when the
 * constructor calls InitializeComponent. Because ItemsSource is the content property, an element
 * written directly inside this control's tag in XAML is assigned to ItemsSource rather than
 * Content.
 */
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using Dordenor.Powerhouse.PlayerSdk.ViewModel.Models.Vod;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Events.Tiles;
using VellaTix.Sdk.Abstractions.Events.Video;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Services.Data.ContinueWatching;
using VellaTix.Sdk.Abstractions.Services.Video.VOD.Models;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.Portable.Ui.Layouts.Models.Selector;
using VellaTix.Sdk.XF.Behaviors.Extensions;
using VellaTix.Sdk.XF.Events;
using VellaTix.Sdk.XF.Popups;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using StackLayout = VellaTix.Sdk.XF.DordenorGridViewControl.StackLayout;

namespace VellaTix.Sdk.XF.Controls
{
	[ContentProperty("ItemsSource")]
	[XamlFilePath("Controls/TilesGridView.XF.xaml")]
	public partial class TilesGridView : Core.DordenorContentView
	{
		public TilesGridView()
		{
			// Named elements from the XAML stay null until this call returns, so any later setup
			// that touches them must come after it.
			InitializeComponent();
		}
	}
}
