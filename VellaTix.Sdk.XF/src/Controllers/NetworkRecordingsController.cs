using VellaTix.Sdk.Abstractions.Contracts;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Commands;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.Tiles.Models;
using Dordenor.IpRestriction.Contract.Messages;
using Dordenor.Video.Pvr.Messages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers {
   /// <summary>
   /// Контроллер списка записей на сервере
   /// </summary>
   public class NetworkRecordingsController : BaseController<RecordingsModel>, IAppearingAsync {
      #region Fields

      /// <summary>
      /// Объект с общими настройками приложения
      /// </summary>
      private readonly AppSettings appSettings;

      /// <summary>
      /// Менеджер продолжений просмотра контента
      /// </summary>
      private readonly IContinueContentsManager continueContentsManager;

      /// <summary>
      /// Менеджер навигации страниц
      /// </summary>
      private readonly INavigationService navigationService;

      /// <summary>
      /// Менеджер записей из nPVR
      /// </summary>
      private readonly INetworkPvrRecordingsManager networkPvrRecordingsManager;

      /// <summary>
      /// Сервис, обрабатывающий ответы с сервера
      /// </summary>
      private readonly IResponseHandler responseHandler;

      /// <summary>
      /// Менеджер региона
      /// </summary>
      private readonly IRegionManager regionManager;

      /// <summary>
      /// Сервис прав доступа
      /// </summary>
      private readonly IPermissionService permissionService;

      /// <summary>
      /// Сервис локализации
      /// </summary>
      private readonly IStringsService stringsService;

      /// <summary>
      /// Сервис квот
      /// </summary>
      private readonly IQuotaApiService quotaApiService;

      /// <summary>
      /// Сервис пользовательских соглашений
      /// </summary>
      private readonly IUserAgreementService userAgreementService;

      /// <summary>
      /// Менеджер работы с пользователем
      /// </summary>
      private readonly IUserManager userManager;

      /// <summary>
      /// Свойство профиля. Разрешён ли пользователю просмотр nPVR
      /// </summary>
      const string npvrEnabled = "Pvr_NpvrEnabled";

      /// <summary>
      /// Находится ли nPVR в пакете пользователя
      /// </summary>
      private bool isNpvrInPackage = false;

      /// <summary>
      /// Строковые значения
      /// </summary>
      private RecordingsStrings recordingsStrings;

      /// <summary>
      /// Подписка на обновление региона.
      /// </summary>
      private IDisposable regionUpdateSubscription;

      /// <summary>
      /// Фильтруемый статус для получения записей из сети
      /// </summary>
      private RecordingStatus currentRecordingStatus;

      /// <summary>
      /// Флаг, был ли уже вызван метод Dispose для освобождения ресурсов
      /// </summary>
      private bool disposed;

      #endregion


      #region Constructor

      /// <summary>
      /// Создаёт новый экземпляр контроллера списка записей на сервере
      /// </summary>
      /// <param name="appSettings">Настройки приложения</param>
      /// <param name="continueContentsManager">Менеджер продолжений просмотра контента</param>
      /// <param name="navigationService">Менеджер навигации страниц</param>
      /// <param name="networkPvrRecordingsManager">Менеджер записей на сервере</param>
      /// <param name="responseHandler">Обработчик ответов с сервера</param>
      /// <param name="regionManager">Менеджер региона</param>
      /// <param name="permissionService">Сервис прав доступа</param>
      /// <param name="stringsService">Сервис локализации</param>
      /// <param name="quotaApiService">Сервис квот</param>
      /// <param name="userAgreementService">Сервис пользовательских соглашений</param>
      /// <param name="userManager">Менеджер работы с пользователем</param>
      public NetworkRecordingsController(AppSettings appSettings,
         IContinueContentsManager continueContentsManager,
         INavigationService navigationService,
         INetworkPvrRecordingsManager networkPvrRecordingsManager,
         IResponseHandler responseHandler,
         IRegionManager regionManager,
         IPermissionService permissionService,
         IStringsService stringsService,
         IQuotaApiService quotaApiService,
         IUserAgreementService userAgreementService,
         IUserManager userManager) {
         this.appSettings = appSettings;
         this.continueContentsManager = continueContentsManager;
         this.navigationService = navigationService;
         this.networkPvrRecordingsManager = networkPvrRecordingsManager;
         this.responseHandler = responseHandler;
         this.regionManager = regionManager;
         this.permissionService = permissionService;
         this.stringsService = stringsService;
         this.quotaApiService = quotaApiService;
         this.userAgreementService = userAgreementService;
         this.userManager = userManager;

         SetCommands();
         InitializeStrings();
         // The subscription is kept so that Dispose can release it. Until then, each region change
         // recalculates permissions for the current items.
         regionUpdateSubscription = regionManager.WhenRegionChanged.Subscribe(OnRegionUpdated);
         // These are the default empty-state texts. CheckNpvrAgreements and a filter switch may
         // replace them later.
         Model.NoRecordingsHeaderText = recordingsStrings.NoRecordingsHeader;
         Model.NoRecordingsSubheaderText = recordingsStrings.NoRecordingsSubheader;
         // A RemoveRecordingCommand sends "DeleteNetworkRecording" to remove a tile from this list
         // and then refresh the quota. Dispose unsubscribes using the same sender type, argument
         // type and message name.
         MessagingCenter.Subscribe<RemoveRecordingCommand, RecordingTileModel>(this, "DeleteNetworkRecording", async (RemoveRecordingCommand sender, RecordingTileModel arg) => { await DeleteRecordingAsync(arg); });
      }

      #endregion


      #region Life cycle

      /// <summary>
      /// Запускает обновление данных страницы списка записей при открытии
      /// </summary>
      public async Task OnAppearingAsync() {
         // Only the first opening shows the loader. Later openings wait 300 ms for the page
         // transition animation to finish before the list is refreshed.
         if (!IsLoaded) {
            StartDataLoad(true);
         } else {
            // Нужно дождаться отрисовки анимации перехода, чтобы обновить данные при первом открытии
            await Task.Delay(300);
         }

         // The list loads before CheckNpvrAgreements runs, so the empty-state texts are chosen
         // after the recordings are known. IsLoaded is set only once both steps have completed.
         await UpdateRecordingsOfCurrentTypeAsync();
         CheckNpvrAgreements();

         FinishDataLoad();
         IsLoaded = true;
      }

      #endregion

      #region Commands

      /// <summary>
      /// Команда переключения фильтра записей - показать записанное
      /// </summary>
      public ICommand ChangeFilterToRecordedCommand { get; protected set; }

      /// <summary>
      /// Команда переключения фильтра записей - запланированные записи
      /// </summary>
      public ICommand ChangeFilterToScheduledCommand { get; protected set; }

      #endregion


      #region Actions

      /// <summary>
      /// Действие смены страницы
      /// </summary>
      public Action FilterChangedAction { get; set; }

      /// <summary>
      /// Действие скролла списка в начало
      /// </summary>
      public Action ScrollToTopAction { get; set; }

      #endregion


      #region Methods

      /// <summary>
      /// Устанавливает команды для кнопок страницы
      /// </summary>
      protected override void SetCommands() {
         ChangeFilterToRecordedCommand = new Command(async () => {
            if (Model.IsFilterRecordedActive) {
               ScrollToTopAction?.Invoke();
            } else {
               await ChangeFilterActionAsync();
            }
         });

         ChangeFilterToScheduledCommand = new Command(async () => {
            if (Model.IsFilterScheduledActive) {
               ScrollToTopAction?.Invoke();
            } else {
               await ChangeFilterActionAsync();
            }
         });
      }

      /// <summary>
      /// Действие, выполняемое при переключении фильтра записей командой
      /// </summary>
      private async Task ChangeFilterActionAsync() {
         // The toggle below expects exactly one filter to be active. When both are active, it does
         // nothing.
         if (Model.IsFilterRecordedActive && Model.IsFilterScheduledActive) {
            return;
         }

         // The loading indicator also serves as a busy flag. A second tap during a switch is
         // ignored, so two list loads cannot overlap.
         if (IsLoadingIndicatorVisible) {
            return;
         }

         IsLoadingIndicatorVisible = true;

         string headerString;
         // Whichever filter is currently inactive becomes the active one, and the status used to
         // fetch recordings changes to match.
         if (!Model.IsFilterRecordedActive) {
            Model.IsFilterRecordedActive = true;
            Model.IsFilterScheduledActive = false;
            currentRecordingStatus = RecordingStatus.Recorded;
            headerString = recordingsStrings.NoRecordingsHeader;
         } else {
            Model.IsFilterRecordedActive = false;
            Model.IsFilterScheduledActive = true;
            currentRecordingStatus = RecordingStatus.Scheduled;
            headerString = recordingsStrings.NoScheduledRecordingsHeader;
         }

         // Empty-state texts follow a fixed priority: the agreement is not accepted, then the
         // package has no nPVR, then the filter-specific text. isNpvrInPackage is set only by
         // CheckNpvrAgreements and stays false until it has found the attribute.
         if (isNpvrInPackage && !userManager.UserProfile.NpvrEnabled) {
            Model.NoRecordingsHeaderText = recordingsStrings.NoAgreementsHeader;
            Model.NoRecordingsSubheaderText = recordingsStrings.NoAgreementsSubheader;
         } else if (!isNpvrInPackage) {
            Model.NoRecordingsHeaderText = recordingsStrings.NoNpvrPackageHeader;
            Model.NoRecordingsSubheaderText = recordingsStrings.NoNpvrPackageSubheader;
         } else {
            Model.NoRecordingsHeaderText = headerString;
            Model.NoRecordingsSubheaderText = recordingsStrings.NoRecordingsSubheader;
         }

         await UpdateRecordingsOfCurrentTypeAsync();
         FilterChangedAction?.Invoke();

         IsLoadingIndicatorVisible = false;
      }

      /// <summary>
      /// Устанавливает параметры начального состояния
      /// </summary>
      /// <param name="recordingStatus">Статус записей, с которыми открывается экран</param>
      public void SetParameter(RecordingStatus recordingStatus) {
         // Any status other than Scheduled opens the screen on the recorded filter.
         if (recordingStatus != RecordingStatus.Scheduled) {
            recordingStatus = RecordingStatus.Recorded;
         }

         Model.IsFilterRecordedActive = recordingStatus != RecordingStatus.Scheduled;
         Model.IsFilterScheduledActive = recordingStatus == RecordingStatus.Scheduled;
         currentRecordingStatus = recordingStatus;
      }

      /// <summary>
      /// Загружает данные квоты и обновляет плитку квоты
      /// </summary>
      public async Task UpdateQuotaAsync() {
         var response = await quotaApiService.GetQuotaAsync(new GetQuotaArgs());
         await responseHandler.HandleAsync(response, () => {
            // When no threshold option is returned, the limit is treated as 0.
            var quotaLimitInSeconds = response.ApiResponse.CurrentThresholdOption?.Value ?? 0;
            var usage = response.ApiResponse.RecordedValue + response.ApiResponse.ScheduledValue;
            // The remainder is clamped at zero when usage exceeds the limit. Example: a limit of
            // 36000 s and usage of 9000 s leave 27000 s, which gives 7 h 30 min. The hours are
            // truncated from TotalHours and the minutes come from the Minutes component.
            var leftQuota = Math.Max(0, quotaLimitInSeconds - usage);
            Model.RecordingQuotaTileModel.TotalLeftHours = (int)TimeSpan.FromSeconds(leftQuota).TotalHours;
            Model.RecordingQuotaTileModel.TotalLeftMinutes = TimeSpan.FromSeconds(leftQuota).Minutes;
            Model.RecordingQuotaTileModel.TotalRecordedHours = (int)TimeSpan.FromSeconds(usage).TotalHours;
            Model.RecordingQuotaTileModel.TotalRecordedMinutes = TimeSpan.FromSeconds(usage).Minutes;
            // GetQuotaString reads TotalLeftHours and TotalLeftMinutes, so this line must come
            // after both are assigned.
            Model.RecordingQuotaTileModel.LeftSpaceMessage = GetQuotaString();
            // Usage as a fraction of the limit. Example: 9000 / 36000 = 0.25, which gives
            // PercentValue 25 and PercentValueProgress 25.0.
            var percentage = quotaLimitInSeconds > 0 ? (double)usage / quotaLimitInSeconds : 0;
            Model.RecordingQuotaTileModel.PercentValue = (int)(percentage * 100);
            Model.RecordingQuotaTileModel.PercentValueProgress = (float)(percentage * 100);
         });
      }

      /// <summary>
      /// Удаляет запись
      /// </summary>
      /// <param name="itemToDelete">Удаляемая запись</param>
      private async Task DeleteRecordingAsync(RecordingTileModel itemToDelete) {
         // The tile is matched by Id, not by reference. When no tile matches, nothing is removed,
         // but the quota is still reloaded.
         var recordingTile = Model.ItemsSource.FirstOrDefault(x => x.Id == itemToDelete.Id);
         if (recordingTile != null) {
            Model.ItemsSource.Remove(recordingTile);
            // The quota tile is not a RecordingTileModel. Removing the last recording therefore
            // shows the empty state even though the quota tile is still in the collection.
            if (!Model.ItemsSource.OfType<RecordingTileModel>().Any()) {
               Model.ShowNoRecordedInfo = true;
            }
         }

         // Нужно обновить данные о квоте после удаления записи
         await UpdateQuotaAsync();
      }

      /// <summary>
      /// Возвращает сообщение квоты записей
      /// </summary>
      private string GetQuotaString() {
         string quotaString = string.Empty;
         if (Model.RecordingQuotaTileModel.TotalLeftHours == 0 && Model.RecordingQuotaTileModel.TotalLeftMinutes == 0) {
            quotaString = stringsService.Format("sdk.remainingRecordingIsZero");
         } else {
            quotaString = stringsService.Format("sdk.remainingRecordingTime");
         }
         return quotaString;
      }

      /// <summary>
      /// Обновляет список записей
      /// </summary>
      private async Task UpdateRecordingsOfCurrentTypeAsync() {
         if (Model.ItemsSource == null) {
            Model.ItemsSource = new ThreadSafeObservableCollection<IBaseTileModel>();
         }

         // Recording data is refreshed before tiles are requested from the manager.
         await networkPvrRecordingsManager.GetRecordingsDataAsync();
         var recordings = (await networkPvrRecordingsManager.GetRecordingTilesAsync("recording-asset", new List<RecordingStatus> { currentRecordingStatus }, 12))
            .OfType<RecordingTileModel>();

         foreach (var recording in recordings) {
            // Every tile on this screen is marked as a network recording, whatever type the
            // manager returned.
            recording.RecordingType = RecordingType.Network;
         }

         // Recorded items are listed newest first, and scheduled items soonest first.
         if (currentRecordingStatus == RecordingStatus.Recorded) {
            recordings = recordings.OrderByDescending(r => r.Start);
         } else {
            recordings = recordings.OrderBy(r => r.Start);
         }

         var modelItems = new List<BaseTileModel>();
         // The quota tile is added, as the first item, only when at least one recording exists.
         // With no recordings the collection is empty and the empty state is shown.
         if ((recordings != null) && recordings.Any()) {
            modelItems.Add(Model.RecordingQuotaTileModel);
            modelItems.AddRange(recordings);
         }

         // The collection is replaced as a whole instead of being modified in place.
         Model.ItemsSource = new ThreadSafeObservableCollection<IBaseTileModel>(modelItems);
         await UpdateRecordingStatusesAndPlayButtonAsync();
         Model.ShowNoRecordedInfo = Model.ItemsSource.Count == 0;

         // A count above 1 means the quota tile plus at least one recording. Only then are the
         // quota and the watching progress loaded.
         if (Model.ItemsSource.Count > 1) {
            await UpdateQuotaAsync();
            await continueContentsManager.GetAndUpdateWatchingProgressAsync(Model.ItemsSource.ToList());
         }
      }

      /// <summary>
      /// Обновляет страницу, если обновился регион
      /// </summary>
      /// <param name="currentRegions">Списки разрешённых и запрещённых регионов</param>
      private async void OnRegionUpdated(Dictionary<string, RegionResult> currentRegions) {
         // A region change does not reload the list. It only recalculates the asset state and
         // permissions of the tiles already shown.
         if (Model.ItemsSource == null) {
            return;
         }

         await UpdateRecordingStatusesAndPlayButtonAsync();
      }

      /// <summary>
      /// Обновляет статусы записей и доступность кнопки воспроизведения
      /// </summary>
      private async Task UpdateRecordingStatusesAndPlayButtonAsync() {
         // Permissions are looked up by Codename. A tile with no entry in the result keeps its
         // previous permissions.
         var permissions = await permissionService.CheckUserPermissionAsync(Model.ItemsSource.ToList());

         foreach (var recording in Model.ItemsSource.OfType<RecordingTileModel>()) {
            // The asset type and progress are recalculated from Start and Stop on every call, so
            // they reflect the time of the call.
            recording.AssetType = EpgUtil.GetAssetType(recording.Start, recording.Stop);
            recording.ProgressSeconds = EpgUtil.GetProgressValue(recording.Start, recording.Stop);

            if (permissions.TryGetValue(recording.Codename, out var permission)) {
               recording.SetPermissions(permission, userManager.IsLoggedIn);
            }
         }
      }

      /// <summary>
      /// Изменияет сообщения страницы, если не были приняты все соглашения
      /// </summary>
      private void CheckNpvrAgreements() {
         // When the profile has no products, the method returns without touching isNpvrInPackage
         // or the texts.
         if (userManager.UserProfile?.Products?.Any() != true) {
            return;
         }

         foreach (var item in userManager.UserProfile.Products) {
            if (item?.ProductAttributes != null) {
               // The attribute value is cast directly to bool. The loop stops at the first product
               // that sets it to true.
               if (item.ProductAttributes.TryGetValue(npvrEnabled, out var propertyValue)) {
                  isNpvrInPackage = (bool)propertyValue;
               }

               if (isNpvrInPackage) {
                  break;
               }
            }
         }

         // Same priority as in ChangeFilterActionAsync. When no filter is active, the texts are
         // left as they were.
         if (isNpvrInPackage && !userManager.UserProfile.NpvrEnabled) {
            Model.NoRecordingsHeaderText = recordingsStrings.NoAgreementsHeader;
            Model.NoRecordingsSubheaderText = recordingsStrings.NoAgreementsSubheader;
         } else if (!isNpvrInPackage) {
            Model.NoRecordingsHeaderText = recordingsStrings.NoNpvrPackageHeader;
            Model.NoRecordingsSubheaderText = recordingsStrings.NoNpvrPackageSubheader;
         } else if (Model?.IsFilterRecordedActive == true) {
            Model.NoRecordingsHeaderText = recordingsStrings.NoRecordingsHeader;
            Model.NoRecordingsSubheaderText = recordingsStrings.NoRecordingsSubheader;
         } else if (Model?.IsFilterScheduledActive == true) {
            Model.NoRecordingsHeaderText = recordingsStrings.NoScheduledRecordingsHeader;
            Model.NoRecordingsSubheaderText = recordingsStrings.NoRecordingsSubheader;
         }
      }

      /// <summary>
      /// Инициализирует строковые данные
      /// </summary>
      private void InitializeStrings() {
         // The texts are resolved once, in the constructor. The no-recordings subheader takes the
         // application name from AppSettings.
         recordingsStrings = new RecordingsStrings {
            NoAgreementsHeader = stringsService.Format("sdk.noRecordingsHeader"),
            NoAgreementsSubheader = stringsService.Format("sdk.noRecordingsSubheader"),
            NoNpvrPackageHeader = stringsService.Format("sdk.noNpvrInPackageHeader"),
            NoNpvrPackageSubheader = stringsService.Format("sdk.noNpvrInPackageSubheader"),
            NoRecordingsHeader = stringsService.Format("sdk.noRecords"),
            NoRecordingsSubheader = stringsService.Format("sdk.noRecordsSubheader", new { appSettings.AppName }),
            NoScheduledRecordingsHeader = stringsService.Format("sdk.noPlannedRecordingsHeader")
         };
      }

      #endregion


      #region Dispose pattern

      /// <summary>
      /// Освобождает ресурсы. Переопределяет базовый метод, см. также https://docs.microsoft.com/en-us/dotnet/csharp/programming-guide/classes-and-structs/implementing-dispose
      /// </summary>
      /// <param name="disposing">Признак отличия финализации от вызова системой</param>
      protected override void Dispose(bool disposing) {
         // Repeated Dispose calls do nothing after the first one.
         if (disposed) {
            return;
         }

         disposed = true;

         if (disposing) {
            regionUpdateSubscription?.Dispose();
            regionUpdateSubscription = null;
            // Unsubscribing stops delete messages from reaching the controller after it has been
            // disposed.
            MessagingCenter.Unsubscribe<RemoveRecordingCommand, RecordingTileModel>(this, "DeleteNetworkRecording");
         }

         base.Dispose(disposing);
      }

      #endregion

      /// <summary>
      /// Строковые значения
      /// </summary>
      protected class RecordingsStrings {
         public string NoAgreementsHeader { get; set; }
         public string NoAgreementsSubheader { get; set; }
         public string NoNpvrPackageHeader { get; set; }
         public string NoNpvrPackageSubheader { get; set; }
         public string NoRecordingsHeader { get; set; }
         public string NoRecordingsSubheader { get; set; }
         public string NoScheduledRecordingsHeader { get; set; }
      }
   }
}
