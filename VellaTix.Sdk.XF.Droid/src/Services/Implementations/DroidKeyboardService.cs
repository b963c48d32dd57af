/*
 * Hides the current activity's soft keyboard, using the focused view's window or, failing that,
 * the decor view's window. Only when Android reports that the call changed the keyboard's state
 * does it set the height to 0 and raise the height-changed and hidden events, in that order.
 */
using System;
using Android.Content;
using Android.Views.InputMethods;
using KeyboardHeightChangedEventArgs = Dordenor.Sdk.Abstractions.Helpers.KeyboardHeightChangedEventArgs;

namespace VellaTix.Sdk.XF.Droid.Services.Implementations
{
    /// <summary>
    /// The soft keyboard of the current activity: hides it from the focused view's window. Serves
    /// both the Dordenor and the VellaTix interfaces the pages resolve.
    /// </summary>
    public class DroidKeyboardService : VellaTix.Sdk.Abstractions.Services.IKeyboardService, Dordenor.Sdk.Abstractions.Services.IKeyboardService
    {
        public event EventHandler OnKeyboardShown;
        public event EventHandler OnKeyboardHidden;
        public event EventHandler<KeyboardHeightChangedEventArgs> OnKeyboardHeightChanged;

        public double HeightOfKeyboard { get; private set; }

        public void HideKeyboard()
        {
            var activity = Xamarin.Essentials.Platform.CurrentActivity;
            var view = activity?.CurrentFocus ?? activity?.Window?.DecorView;
            // With no activity, no view or no input method manager, nothing happens and no event
            // is raised.
            if (view == null || !(activity.GetSystemService(Context.InputMethodService) is InputMethodManager inputMethodManager))
            {
                return;
            }

            // HideSoftInputFromWindow returns false when the keyboard was already hidden, so the
            // events fire only on a real change.
            if (inputMethodManager.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None))
            {
                HeightOfKeyboard = 0;
                OnKeyboardHeightChanged?.Invoke(this, new KeyboardHeightChangedEventArgs(0));
                OnKeyboardHidden?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
