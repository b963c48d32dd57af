using VellaTix.Sdk.XF.Epg.Models;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Sdk.XF.Tiles.Controls;
using VellaTix.Sdk.XF.Tiles.Models;
using VellaTix.Sdk.XF.Tiles.Tools;
using VellaTix.Sdk.XF.Utils.Tools;
using System;
using System.Reactive.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AssetCell : FastCell
	{
		IDisposable _bindingSubscription;

		/// <summary>
		/// Re-subscribes on every binding-context change; the earlier subscription is disposed
		/// first, so a recycled cell does not keep its old one running.
		/// </summary>
		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();

			_bindingSubscription?.Dispose();
			_bindingSubscription = this
				.WhenAnyValue(x => BindingContext as TalladexListTileModel)
				.Where(x => x != null)

				.WhenAnyValue(
					x => x,
					x => x.WhenAnyValue(
						z => z.IsFavorite,
						z => z.TitleWithSubtitle,
						z => z.GenreWithSeasonEpisode,
						z => z.Image.Source))

				.Subscribe(cell => Device.BeginInvokeOnMainThread(() =>
				{
					// images
					ImageLbl.IsVisible = !(cell.Item1.Image?.Source is UriImageSource);
					// A non-online picture clears the image and shows the text label instead of
					// loading a local or stream source.
					mainImage.TryLoad(ImageLbl.IsVisible ? "" : cell.Item1.Image?.Source);

					LabelFavoriteImage.Opacity = cell.Item1.IsFavorite ? 0.9 : 0.5;
					// text
					WholeDescription.Text = cell.Item1.TitleWithSubtitle;
					Genre.Text = cell.Item1.GenreWithSeasonEpisode;

					// Assigns the model's sources last, after the visible fields are updated on
					// the main thread.
					Source = cell.Item1.Sources;
				}));
		}

		void OnFavoriteImage_Tapped(object sender, EventArgs e)
		{
			// Each tap adds a subscription that issues a single add/remove call for the current
			// IsFavorite value.
			this
				.WhenAnyValue(x => x.BindingContext as TalladexListTileModel)
				.Where(x => x != null)
				.WhenAnyValue(x => x.IsFavorite)
				.Take(1)
				.Select(x => x ? LabelFavoriteImage.RemoveFavorite(BindingContext as TalladexListTileModel) : LabelFavoriteImage.AddFavorite(BindingContext as TalladexListTileModel))
				.Switch()
				.Subscribe(x => (BindingContext as TalladexListTileModel).IsFavorite = x);
		}
	}
}
