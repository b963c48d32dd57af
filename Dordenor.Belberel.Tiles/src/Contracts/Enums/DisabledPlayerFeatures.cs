/*
 * Flags enum of player features to switch off. Each value is its own bit, so values combine:
 * SeekingForwardDisabled | RestartDisabled equals 9.
 */
using System;

namespace Dordenor.Belberel.Tiles.Contracts.Enums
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
