using Xamarin.Forms;

namespace Dordenor.Sdk.XF.Controls
{
    /// <summary>
    /// A switch with its own track colour, thumb and track colours for the off state and a padding
    /// (applied on Android by ExtendedSwitchRenderer; ThumbColor is the switch's own).
    /// </summary>
    public class ExtendedSwitch : Switch
    {
        public static readonly BindableProperty TrackColorProperty = BindableProperty.Create(nameof(TrackColor), typeof(Color), typeof(ExtendedSwitch), Color.Default);
        public static readonly BindableProperty DisabledTrackColorProperty = BindableProperty.Create(nameof(DisabledTrackColor), typeof(Color), typeof(ExtendedSwitch), Color.Default);
        public static readonly BindableProperty DisabledThumbColorProperty = BindableProperty.Create(nameof(DisabledThumbColor), typeof(Color), typeof(ExtendedSwitch), Color.Default);
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(ExtendedSwitch), default(Thickness));

        public Color TrackColor { get => (Color)GetValue(TrackColorProperty); set => SetValue(TrackColorProperty, value); }
        public Color DisabledTrackColor { get => (Color)GetValue(DisabledTrackColorProperty); set => SetValue(DisabledTrackColorProperty, value); }
        public Color DisabledThumbColor { get => (Color)GetValue(DisabledThumbColorProperty); set => SetValue(DisabledThumbColorProperty, value); }
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
    }
}
