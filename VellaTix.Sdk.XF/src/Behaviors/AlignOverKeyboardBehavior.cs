using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Behaviors
{
    /// <summary>
    /// Keeps the element above the on-screen keyboard; the platform renderer moves it when the
    /// keyboard shows.
    /// </summary>
    public class AlignOverKeyboardBehavior : Behavior<VisualElement>
    {
    }
}
