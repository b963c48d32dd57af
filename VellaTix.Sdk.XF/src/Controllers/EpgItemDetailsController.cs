/*
 * Drives the details screen for an EPG schedule entry. OnConfirm requires an EpgDetailsPayload,
 * hands it to the base, then calls the subscribe actions for its parent schedule and channel; each
 * subscription is disposed before it is replaced. Commands bound in InitCommands start playback
 * for the payload's account and channel, run a video preview countdown, or close the screen either
 * by popping the page or by raising an event.
 */
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.Events;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Templates;
using VellaTix.Sdk.XF.Themes;
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Background;
using VellaTix.Sdk.Portable.Logic;
using VellaTix.Sdk.XF.Platform;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    public class EpgItemDetailsController : EntryScheduleModelItemControllerExtended
    {
        public EpgItemDetailsController()
        {
            InitCommands();
        }

        public ICommand PlayCommand { get; set; }

        public ICommand NopCommand { get; set; }

        public ICommand BackTappedCommand { get; set; }

        public ICommand CloseEpgItemDetailsPopupCommand { get; set; }

        public ICommand ScheduleTappedCommand { get; set; }

        public ICommand PlayVideoPreviewTappedCommand { get; set; }

        public ICommand ActionsTurnerCommand { get; set; }

        public ICommand ChatTappedCommand { get; set; }

        public ICommand UserActionTappedCommand { get; set; }
        
        public ICommand ShareTappedCommand { get; set; }

        IDisposable EntryScheduleSubscribe { get; set; }
        IDisposable Subscriber { get; set; }

        void InitCommands()
        {
            // Command runs the awaited play as an async void handler, so Execute returns before
            // navigation completes.
            PlayCommand = new Command(async (object arg) => { await play(arg); });
            NopCommand = new Command(()=> { });
            BackTappedCommand = new Command(async () => await backButton());
            CloseEpgItemDetailsPopupCommand = new Command(() => OnCloseEpgItemDetailsPopupTapped());
            ScheduleTappedCommand = new Command((object sender) => OnScheduleTappedAction());
            ActionsTurnerCommand = new Command(OnActionsTurnerCommandTappedAction);
            ChatTappedCommand = new Command(OnChatTappedAction);
            UserActionTappedCommand = new Command(OnUserActionTappedAction);
            ShareTappedCommand = new Command(OnShareTappedAction);
            PlayVideoPreviewTappedCommand = new Command((object arg) => PlayVideoPreviewAction(arg));
        }

        public override void OnConfirm(object model)
        {
            // The cast yields null both for a null argument and for any other type, and both throw
            // here, so the base and the subscriptions only ever see a valid payload.
            var payload = model as EpgDetailsPayload;

            if (payload == null)
                throw new InvalidOperationException("Tag is Null! You need to pass tag to controller!");

            base.OnConfirm(payload);
            // Subscriptions start only after the base has handled the payload, so the payload is
            // in place before any callback can fire.
            OnSubscribeAction(payload.ParentSchedule);
            OnSubscribeUserCount(payload.Channel);
        }

        public override void OnSubscribeUpdateAction(EntryScheduleModel item)
        {
            // Dispose before resubscribing so repeated confirms never leave two schedule callbacks
            // updating the same model.
            EntryScheduleSubscribe?.Dispose();

            EntryScheduleSubscribe = Bootstrapper.Resolve<IEntryScheduleProvider>().CreateSubscriber?.Invoke(item, info => { 
                // Mirrors the reminder flag onto Model and raises both Model and
                // "IsScheduleAlarmSetted"; unlike the asset details screen, no CacheIfNeed call
                // follows.
                Model.IsScheduleAlarmSetted = info.IsReminderOn;
                OnPropertyChanged(nameof(Model));
                OnPropertyChanged(nameof(Model.IsScheduleAlarmSetted));
            });
        }

        public override void OnSubscribeUserCount(ChannelModel item)
        {
            Subscriber?.Dispose();

            // As on the asset details screen, the audience info is ignored and only Model is
            // reassigned to this controller.
            Subscriber = Bootstrapper.Resolve<IChannelAudienceProvider>().CreateAudienceSubscriber?.Invoke(item,
                (info) =>
                {
                    Model = this;
                }
            );
        }

        public override void OnVideoPreviewContinueAction()
        {
            InitializeVideoPreviewTimerObervable();
        }

        void InitializeVideoPreviewTimerObervable()
        {
            // Interval ticks 0, 1, 2 and so on up to VideoPreviewTotalSeconds ticks; with 20 the
            // seconds left show 20 down to 1, and completion resets them to 20 and hides the
            // player.
            VideoPreviewTimerObervable = Observable.Interval(VideoPreviewStep)
                                                        .Take(VideoPreviewTotalSeconds)
                                                        .Subscribe((s) =>
                                                        {
                                                            PauseVideoPreviewAction();
                                                            // Each tick pauses the preview before the count is
                                                            // updated; ticks come from the Rx default scheduler,
                                                            // not the UI thread.
                                                            VideoPreviewSecondsLeft = VideoPreviewTotalSeconds - s;
                                                        },
                                                        () =>
                                                        {
                                                            IsPlayVideoPreviewVisible = true;
                                                            IsVideoPreviewPlayerVisible = false;
                                                            VideoPreviewSecondsLeft = VideoPreviewTotalSeconds;
                                                            OnPropertyChanged(nameof(IsVideoPreviewContinueVisible));
                                                            OnPropertyChanged(nameof(IsVideoPreviewRestartVisible));
                                                            OnPropertyChanged(nameof(VideoPreviewProgress));
                                                        });

            OnPropertyChanged(nameof(IsVideoPreviewContinueVisible));
            OnPropertyChanged(nameof(IsVideoPreviewRestartVisible));
            OnPropertyChanged(nameof(IsPlayVideoPreviewVisible));
            OnPropertyChanged(nameof(IsVideoPreviewPlayerVisible));
            OnPropertyChanged(nameof(VideoPreviewProgress));
        }

        async Task play(object? arg)
        {
            // Playback reads the payload back from Model.Payload rather than the OnConfirm
            // argument, and silently does nothing when it is missing instead of throwing.
            var payload = Model.Payload as EpgDetailsPayload;

            if (payload == null)
                return;

            // The command parameter is passed through untouched along with the payload's account
            // and channel and the current Model.
            await Navigation.InnerPlayerPage(arg, payload.Account, payload.Channel, Model);
        }

        Task backButton()
        {
            // Both close paths release the schedule and audience subscriptions, as the asset
            // details screen does, so no callback runs against the closed screen.
            EntryScheduleSubscribe?.Dispose();
            Subscriber?.Dispose();
            // Not async: the PopAsync task is returned directly, and the command lambda awaits it.
            return Navigation.PopAsync(true);
        }

        void OnCloseEpgItemDetailsPopupTapped()
        {
            EntryScheduleSubscribe?.Dispose();
            Subscriber?.Dispose();
            // This path closes by raising an event carrying Model instead of navigating, leaving
            // the actual close to whoever handles the event.
            EpgItemDetailsEvents.SendCloseEpgItemDetailsPopup(Model);
        }
    }
}
