/*
 * Toggles an asset's favourite state. It removes the asset from, or adds it to, the Favorites
 * playlist through the repository, writes the new IsFavorite value in the live-data database and
 * shows a localized toast. Both branches then broadcast a ToggleFavorite message. The repository
 * call is awaited before the local flag changes, so a repository call that throws leaves
 * IsFavorite as it was and skips the toast and the message.
 */
#nullable enable
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories;
using Xamarin.Forms;
using System.Windows.Input;

namespace VellaTix.Sdk.XF.Commands
{
    public class ToggleFavoriteCommand : AsyncCommand<AssetLiveData>, ICommand
    {
        private readonly IStringsService stringsService;
        private readonly IToastService toastService;
        private readonly ILiveDataDb liveDataDb;
        private readonly IPlaylistDtoRepository playlistDtoRepository;

        public ToggleFavoriteCommand(IStringsService stringsService, IToastService toastService, ILiveDataDb liveDataDb, IPlaylistDtoRepository playlistDtoRepository)
        {
            this.stringsService = stringsService;
            this.toastService = toastService;
            this.liveDataDb = liveDataDb;
            this.playlistDtoRepository = playlistDtoRepository;
        }

        /// <summary>
        /// Keyed by the asset's Type and holding only vod, ser and chn. Any other type throws
        /// KeyNotFoundException while the toast is built, after the repository and the database
        /// have already changed.
        /// </summary>
        private readonly Dictionary<string, string> deletedToFavouritesTranslations = new()
        {
            { "vod", "sdk.vodDeletedFromFavourites" },
            { "ser", "sdk.seriesDeletedFromFavourites" },
            { "chn", "sdk.channelDeletedFromFavourites" }
        };

        private readonly Dictionary<string, string> addedToFavouritesTranslations = new()
        {
            { "vod", "sdk.vodAddedToFavourites" },
            { "ser", "sdk.seriesAddedToFavourites" },
            { "chn", "sdk.channelAddedToFavourites" }
        };

        public override async Task ExecuteAsync(AssetLiveData assetModel)
        {
            if (assetModel.IsFavorite)
            {
                await this.playlistDtoRepository.RemoveMediaContentAsync(new EntityIdentifier(assetModel), PlaylistType.Favorites);
                this.liveDataDb.Write(() =>
                {
                    assetModel.IsFavorite = false;
                });
                // The title is passed as both title and name, so a translation may use either
                // placeholder.
                this.toastService.ShowToast(this.stringsService.Format(deletedToFavouritesTranslations[assetModel.Type], new { title = assetModel.Title, name = assetModel.Title }));
            }
            else
            {
                await this.playlistDtoRepository.AddMediaContentAsync(new EntityIdentifier(assetModel), PlaylistType.Favorites);
                this.liveDataDb.Write(() =>
                {
                    assetModel.IsFavorite = true;
                });
                this.toastService.ShowToast(this.stringsService.Format(addedToFavouritesTranslations[assetModel.Type], new { title = assetModel.Title, name = assetModel.Title }));
            }

            // Sent after either branch, carrying only the sender.
            MessagingCenter.Send(this, "ToggleFavorite");
        }
    }
}
