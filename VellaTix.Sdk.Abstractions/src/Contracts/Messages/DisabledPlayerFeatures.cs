/*
 * Bit flags naming player controls to switch off; they combine, so SeekingForwardDisabled |
 * SeekingBackwardDisabled is 3, and None disables nothing.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    [Flags]
    public enum DisabledPlayerFeatures
    {
        None = 0,
        SeekingForwardDisabled = 1,
        SeekingBackwardDisabled = 1 << 1,
        BackToLiveDisabled = 1 << 2,
        RestartDisabled = 1 << 3,
        PauseAndPlayDisabled = 1 << 4
    }
}
