using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// An icon font item of a selector: its position (Id, -1 for none) and whether it is the
    /// checked one.
    /// </summary>
    public class CheckableIconFont : IconFont
    {
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(CheckableIconFont), false);

        public bool IsChecked { get => (bool)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }

        public new int Id { get; set; } = -1;
    }
}
