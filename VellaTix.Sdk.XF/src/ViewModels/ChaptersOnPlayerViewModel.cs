/*
 * Loads chapter entries for a player popup from the tile stored locally for one asset id, and
 * exposes a command that closes the popup. SetParameter queries the tiles repository with a single
 * asset id and takes the first result. If that result carries time markers, it keeps the chapter
 * markers of the "main" media file and maps them into ChapterItemModel items. Assigning those
 * items to Chapters raises a property-change notification for the bound view.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Realms;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.ViewModels
{
    public class ChaptersOnPlayerViewModel : BaseController
    {
        private readonly ITilesDtoRepository tilesDtoRepository;

        private List<ChapterItemModel> chapters;

        public List<ChapterItemModel> Chapters
        {
            get => chapters;
            set
            {
                // Lists compare by reference here, so a change is only announced when a different
                // list instance is assigned, not when the current list is edited.
                if (Equals(chapters, value))
                {
                    return;
                }

                chapters = value;
                OnPropertyChanged();
            }
        }

        public ChaptersOnPlayerViewModel(ITilesDtoRepository tilesDtoRepository,
            INavigationService navigationService)
        {
            this.tilesDtoRepository = tilesDtoRepository;
            CloseChaptersOnPlayerPopupCommand = new Command(async () => await navigationService.NavigationPopups.ClosePopupAsync());
            // Starting with an empty list gives the bound view something to show before
            // SetParameter runs.
            Chapters = new List<ChapterItemModel>();
        }

        private ICommand closeChaptersOnPlayerPopupCommand;
        public ICommand CloseChaptersOnPlayerPopupCommand
        {
            get => closeChaptersOnPlayerPopupCommand;
            set
            {
                if (Equals(closeChaptersOnPlayerPopupCommand, value))
                {
                    return;
                }

                closeChaptersOnPlayerPopupCommand = value;
                OnPropertyChanged();
            }
        }

        public void SetParameter(object parameter)
        {
            string assetId = parameter as string;

            // A non-string or blank parameter leaves Chapters as it was.
            if (string.IsNullOrWhiteSpace(assetId))
            {
                return;
            }

            // The lookup result is disposed when this block ends, so the marker data is copied
            // into new ChapterItemModel objects by ToList inside the block.
            using (var itemPair = tilesDtoRepository.FindTilesFromDb(new List<BaseTileArgs>
            {
                new BaseTileArgs(assetId)
            }, null))
            {
                var rs = itemPair.Item?.FirstOrDefault();
                if (rs is IMediaFileTimeMarkerTile itm)
                {
                    // If no marker group has role codename "main", timeMarkerCategory is null and
                    // the method returns below.
                    var timeMarkerCategory = itm.MediaFileTimeMarkers.FirstOrDefault(m => m.MediaFileRoleCodename == "main");
                    var timeMarkerList = timeMarkerCategory?.TimeMarkers
                        .Where(t => t.Type == MarkerType.Chapter)
                        .ToList();

                    // When no chapters are found, the previous Chapters value is kept rather than
                    // cleared.
                    if (timeMarkerList == null || timeMarkerList.Count == 0)
                    {
                        return;
                    }

                    // For example, a group with two chapter markers and one marker of another type
                    // yields two items.
                    Chapters = timeMarkerList.Select(c => new ChapterItemModel
                                             {
                                                 AssetId = assetId,
                                                 ChapterName = c.DisplayName,
                                                 StartSeconds = c.StartSeconds,
                                                 ImageUrl = c.ImageUrl
                                             })
                                             .ToList();
                }
            }
        }
    }
}
