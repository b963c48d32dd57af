/*
 * Exposes the on-screen keyboard to shared code through a call that hides it, events for shown,
 * hidden and height changes, and its current height.
 */
using System;
using VellaTix.Sdk.Abstractions.Helpers;
using KeyboardHeightChangedEventArgs = Dordenor.Sdk.Abstractions.Helpers.KeyboardHeightChangedEventArgs;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IKeyboardService
    {
        void HideKeyboard();

        event EventHandler OnKeyboardShown;
        event EventHandler OnKeyboardHidden;
        event EventHandler<KeyboardHeightChangedEventArgs> OnKeyboardHeightChanged;

        double HeightOfKeyboard { get; }
    }
}
