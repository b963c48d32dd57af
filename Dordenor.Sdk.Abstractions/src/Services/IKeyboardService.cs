/*
 * Hides the soft keyboard and raises events when it is shown, hidden or changes height, and also
 * exposes the current keyboard height.
 */
using Dordenor.Sdk.Abstractions.Helpers;
using System;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IKeyboardService
    {
        /// <summary>
        /// Hides the current soft keyboard.
        /// </summary>
        void HideKeyboard();

#pragma warning disable CA1003 // Użyj wystąpień EventHandler
        event EventHandler OnKeyboardShown;
        event EventHandler OnKeyboardHidden;
        event EventHandler<KeyboardHeightChangedEventArgs> OnKeyboardHeightChanged;
#pragma warning restore CA1003 // Użyj wystąpień EventHandler

        /// <summary>
        /// HeightOfKeyboard is read-only; height changes also arrive through
        /// OnKeyboardHeightChanged.
        /// </summary>
        double HeightOfKeyboard { get; }
    }
}
