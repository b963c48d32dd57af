using System;
using System.Threading.Tasks;
using Android.Views;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;

namespace VellaTix.Sdk.XF.Droid.Player
{
    /// <summary>
    /// One layer of the player container: a native view (the stream's PlayerView, or the renderer
    /// of a player control page) shown while the layer is enabled.
    /// </summary>
    public class PlayerViewLayer : IPlayerViewLayer
    {
        public PlayerViewLayer(View view)
        {
            View = view;
            View.Visibility = ViewStates.Gone;
            // The view's click listener (which makes it clickable, as on Android): a tap its own controls did not take.
            View.Clickable = true;
            View.Click += (s, e) => OnClick?.Invoke();
        }

        public View View { get; }

        public PlayerMeasurements Measurements { get; private set; }

        public bool IsEnabled { get; private set; }

        public bool Relayout { get; set; }

        public Action OnClick { get; set; }

        public virtual void Disable()
        {
            IsEnabled = false;
            View.Visibility = ViewStates.Gone;
        }

        public virtual void Enable()
        {
            IsEnabled = true;
            View.Visibility = ViewStates.Visible;
        }

        public void SetMeasurements(PlayerMeasurements deviceIndependentMeasurements, PlayerMeasurements nativeMeasurements)
            => Measurements = nativeMeasurements ?? deviceIndependentMeasurements;

        public Task AnimateSetMeasurementsAsync(PlayerMeasurements nativeMeasurements, double duration)
        {
            Measurements = nativeMeasurements;
            return Task.CompletedTask;
        }
    }
}
