/*
 * Drives an asset details screen: the constructor binds each UI command to a handler, most of them
 * inherited from the base view model. Two live subscriptions are kept, one to schedule reminder
 * updates and one to channel audience updates, and each is disposed before it is replaced. A video
 * preview countdown runs from an Rx interval. Both close paths release the shared container and
 * subscriptions and pause the preview before popping the screen, differing only in the flag passed
 * to PopAssetDetails.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.Abstractions.Background;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.Logic;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Platform;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace VellaTix.Sdk.XF.Controllers
{
    public class AssetDetailsController : AssetDetailsViewModel
    {
        public AssetDetailsController()
        {
            // These async lambdas become async void handlers, so Execute returns before the close
            // finishes and no exception reaches its caller.
            ClosePageCommand = new Command(async (object sender) => await ClosePageAsync());
            CloseAssetDetailsPopupCommand = new Command(async (object sender) => await CloseAssetDetailsPopupAsync());
            ScheduleTappedCommand = new Command((object sender) => OnScheduleTappedAction());
            PlayVideoPreviewTappedCommand = new Command((object arg) => PlayVideoPreviewAction(arg));
            ChatTappedCommand = new Command(OnChatTappedAction);
            UserActionTappedCommand = new Command(OnUserActionTappedAction);
            ActionsTurnerCommand = new Command(OnActionsTurnerCommandTappedAction);
            ShareTappedCommand = new Command(OnShareTappedAction);
            NopCommand = new Command(()=> { });
        }
        
        private CompositeDisposable _Disposable { get; set; }

        /// <summary>
        /// Created lazily, but once ClosePageAsync disposes it the getter keeps returning that
        /// disposed container, so anything added later is disposed immediately by Rx.
        /// </summary>
        public CompositeDisposable Disposable
        {
            get
            {
                if (_Disposable == null)
                    _Disposable = new CompositeDisposable();

                return _Disposable;
            }
        }

        public ICommand ClosePageCommand { get; }

        public ICommand CloseAssetDetailsPopupCommand { get; }

        public ICommand ScheduleTappedCommand { get; }

        public ICommand ChatTappedCommand { get; }
        
        public ICommand ShareTappedCommand { get; }

        public ICommand UserActionTappedCommand { get; }

        public ICommand ActionsTurnerCommand { get; }

        public ICommand PlayVideoPreviewTappedCommand { get; }

        public ICommand NopCommand { get; }

        IDisposable EntryScheduleSubscribe { get; set; }

        IDisposable UserCountChannelSubscribe { get; set; }

        public override void OnSubscribeUpdateAction(EntryScheduleModel item)
        {
            // Disposing first leaves at most one schedule callback active; if the provider has no
            // CreateSubscriber, the property becomes null and updates stop.
            EntryScheduleSubscribe?.Dispose();

            EntryScheduleSubscribe = Bootstrapper.Resolve<IEntryScheduleProvider>().CreateSubscriber?.Invoke(item, OnScheduleUpdate);
        }

        public override void OnSubscribeUserCount(ChannelModel item)
        {
            UserCountChannelSubscribe?.Dispose();

            // The callback ignores the audience info and only reassigns Model to this controller,
            // so its effect comes entirely from the Model setter.
            UserCountChannelSubscribe = Bootstrapper.Resolve<IChannelAudienceProvider>().CreateAudienceSubscriber?.Invoke(item,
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

        void OnScheduleUpdate(EntryScheduleModel item)
        {
            // A null update is dropped and leaves the reminder flag and cache untouched.
            if (item == null)
                return;

            Model.IsScheduleAlarmSetted = item.IsReminderOn;
            Model.CacheIfNeed();
            // nameof(Model.IsScheduleAlarmSetted) yields just "IsScheduleAlarmSetted", so bindings
            // to that name on this object refresh as well as those on Model.
            OnPropertyChanged(nameof(Model));
            OnPropertyChanged(nameof(Model.IsScheduleAlarmSetted));
        }

        void InitializeVideoPreviewTimerObervable()
        {
            // Interval emits 0, 1, 2 and so on, and Take stops after VideoPreviewTotalSeconds
            // ticks; with 30 the seconds left run 30 down to 1, then completion resets them to 30
            // and shows the play button again. Ticks arrive on the Rx default scheduler, not on
            // the UI thread.
            VideoPreviewTimerObervable = Observable.Interval(VideoPreviewStep)
                                                        .Take(VideoPreviewTotalSeconds)
                                                        .Subscribe((s) =>
                                                        {
                                                            PauseVideoPreviewAction();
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

            // Raised at once so the visibility bindings update when the preview starts rather than
            // on the first tick.
            OnPropertyChanged(nameof(IsVideoPreviewContinueVisible));
            OnPropertyChanged(nameof(IsVideoPreviewRestartVisible));
            OnPropertyChanged(nameof(IsPlayVideoPreviewVisible));
            OnPropertyChanged(nameof(IsVideoPreviewPlayerVisible));
            OnPropertyChanged(nameof(VideoPreviewProgress));
        }

        async System.Threading.Tasks.Task ClosePageAsync()
        {
            // Everything is released before the pop, so no schedule, audience or preview callback
            // runs for a screen that is gone.
            Disposable?.Dispose();
            EntryScheduleSubscribe?.Dispose();
            UserCountChannelSubscribe?.Dispose();
            VideoPreviewPropertyChangedObervable?.Dispose();
            PauseVideoPreviewAction();
            await PopAssetDetails(true);
        }

        /// <summary>
        /// Same teardown as ClosePageAsync; only the false passed to PopAssetDetails differs.
        /// </summary>
        async System.Threading.Tasks.Task CloseAssetDetailsPopupAsync()
        {
            Disposable?.Dispose();
            EntryScheduleSubscribe?.Dispose();
            UserCountChannelSubscribe?.Dispose();
            VideoPreviewPropertyChangedObervable?.Dispose();
            PauseVideoPreviewAction();
            await PopAssetDetails(false);
        }
    }
}
