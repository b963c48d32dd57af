using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Views;
using Android.Widget;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.XF.Droid.Player
{
    /// <summary>
    /// The player's native container, laid over the activity's content: it holds the layers
    /// (stream and control pages) and moves between the configured player states (Window,
    /// Fullscreen, Floating...), showing the layers each state names.
    /// </summary>
    public class DroidPlayerLayerContainer : IPlayerLayerContainer
    {
        private readonly IPlayerLayerConfiguration playerLayerConfiguration;
        private readonly IPlayerConfigurationFactory playerConfigurationFactory;
        private readonly IPlayerEventFactory playerEventFactory;
        private readonly ITouchManager touchManager;
        private FrameLayout container;
        private bool disposed;

        public DroidPlayerLayerContainer(IPlayerLayerConfiguration playerLayerConfiguration, IPlayerConfigurationFactory playerConfigurationFactory,
            IPlayerEventFactory playerEventFactory, ITouchManager touchManager)
        {
            this.playerLayerConfiguration = playerLayerConfiguration;
            this.playerConfigurationFactory = playerConfigurationFactory;
            this.playerEventFactory = playerEventFactory;
            this.touchManager = touchManager;
            // A tap comes through the layer's click listener; a swipe is told by how far the finger went.
            touchManager.OnTouchesEnded += (s, e) =>
            {
                if (e.Direction != PlayerTouchType.Click)
                    _ = OnTouchAsync(touchManager.GetTouchDirection(e.HorizontalDeviation, e.VerticalDeviation));
            };
        }

        public string CurrentPlayerState { get; set; }

        public string PreviousPlayerState { get; set; }

        public bool IsActive { get; set; }

        public IPlayerConfiguration PlayerConfiguration => playerConfigurationFactory.PlayerConfiguration;

        public IDictionary<string, IPlayerViewLayer> PlayerLayersDictionary => playerLayerConfiguration.PlayerLayersDictionary;

        public PlayerTransform Transform { get; private set; }

        public void ShowPlayer()
        {
            if (IsActive)
            {
                return;
            }

            if (PlayerLayersDictionary.Count == 0)
            {
                playerLayerConfiguration.ConfigurePlayerLayers();
                foreach (var layer in PlayerLayersDictionary.Values.OfType<PlayerViewLayer>())
                {
                    layer.OnClick = () => _ = OnTouchAsync(PlayerTouchType.Click);
                    layer.View.Touch += OnLayerTouch;
                }
            }

            var activity = Xamarin.Essentials.Platform.CurrentActivity;
            container = new FrameLayout(activity);
            foreach (var layer in PlayerLayersDictionary.Values.OfType<PlayerViewLayer>())
            {
                container.AddView(layer.View);
            }

            ((ViewGroup)activity.Window.DecorView).AddView(container);
            IsActive = true;
            SetTransformAsync(PlayerConfiguration.InitialPlayerStateName);
        }

        /// <summary>
        /// Shows the layers the state configures (at their measurements) and hides the others; a
        /// hidden state hides the whole container.
        /// </summary>
        public Task SetTransformAsync(string expectedPlayerState)
        {
            if (!IsActive || expectedPlayerState == null
                || !PlayerConfiguration.PlayerStatesConfigurationDictionary.TryGetValue(expectedPlayerState, out var state))
            {
                return Task.CompletedTask;
            }

            if (CurrentPlayerState != expectedPlayerState)
            {
                PreviousPlayerState = CurrentPlayerState;
                CurrentPlayerState = expectedPlayerState;
            }

            container.Visibility = state.Hidden ? ViewStates.Gone : ViewStates.Visible;
            foreach (var layer in PlayerLayersDictionary)
            {
                if (state.PlayerLayersConfigurationsDictionary != null
                    && state.PlayerLayersConfigurationsDictionary.TryGetValue(layer.Key, out var layerConfiguration))
                {
                    layer.Value.SetMeasurements(layerConfiguration?.DeviceIndependentMeasurements ?? state.DeviceIndependentMeasurements,
                        layerConfiguration?.NativeMeasurements ?? state.NativeMeasurements);
                    layer.Value.Enable();
                }
                else
                {
                    layer.Value.Disable();
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// A touch on the player: the current state's table names the next state for it (for a swipe, its direction's
        /// or any swipe's); the player moves to that state and the event the state names runs (a name that is no
        /// state is the event itself).
        /// </summary>
        private async Task OnTouchAsync(PlayerTouchType touch)
        {
            if (CurrentPlayerState == null || !PlayerConfiguration.PlayerStatesConfigurationDictionary.TryGetValue(CurrentPlayerState, out var state)
                || !state.NextStatesDictionary.TryGetValue(touch, out var next)
                && (touch is PlayerTouchType.Click or PlayerTouchType.None || !state.NextStatesDictionary.TryGetValue(PlayerTouchType.Swipe, out next)))
            {
                return;
            }

            await SetTransformAsync(next);
            await playerEventFactory.ExecuteAsync(state.EventsDictionary.TryGetValue(next, out var playerEvent) ? playerEvent : next);
        }

        /// <summary>
        /// A layer's touch listener: the touch manager follows the finger; the view still gets its click.
        /// </summary>
        private void OnLayerTouch(object sender, View.TouchEventArgs e)
        {
            var point = new PointD { X = e.Event.GetX(), Y = e.Event.GetY() };
            switch (e.Event.Action)
            {
                case MotionEventActions.Down: touchManager.TouchesBegan(point); break;
                case MotionEventActions.Move: touchManager.TouchesMoved(point); break;
                case MotionEventActions.Up: touchManager.TouchesEnded(point); break;
            }

            e.Handled = false;
        }

        public void SetTransform(PlayerTransform playerTransform) => Transform = playerTransform;

        public Task AnimateTransformAsync(PlayerTransform transform, double duration)
        {
            Transform = transform;
            return Task.CompletedTask;
        }

        public void DestroyPlayer()
        {
            if (!IsActive)
            {
                return;
            }

            IsActive = false;
            foreach (var layer in PlayerLayersDictionary.Values)
            {
                layer.Disable();
            }

            container.RemoveAllViews();
            (container.Parent as ViewGroup)?.RemoveView(container);
            container = null;
            CurrentPlayerState = null;
        }

        public void Dispose()
        {
            if (disposed)
            {
                return;
            }

            disposed = true;
            DestroyPlayer();
        }
    }
}
