/*
 * Combinable direction flags; Any is zero, and Left|Up is 3.
 */
namespace Dordenor.Sdk.XF.Definitions
{
    using System;

    [Flags]
    public enum ContextMenuDirection
    {
        Any = 0,
        Left = 1,
        Up = 1 << 1,
        Right = 1 << 2,
        Down = 1 << 3
    }
}
