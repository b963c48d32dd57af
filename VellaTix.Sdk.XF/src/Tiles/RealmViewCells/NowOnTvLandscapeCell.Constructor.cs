/*
 * Constructs a landscape cell that derives from FastCell, with its view built from XAML that is
 * compiled at build time.
 */
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.ViewModels;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Sdk.XF.TvGuide;
using VellaTix.Sdk.XF.Tiles.Abstractions;
using Realms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NowOnTvLandscapeCell : FastCell
	{
		public NowOnTvLandscapeCell()
		{
			// Creates the XAML-declared child elements, so it must run before any of them are
			// accessed.
			InitializeComponent();
		}
	}
}
