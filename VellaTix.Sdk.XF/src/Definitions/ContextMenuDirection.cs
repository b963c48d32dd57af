using System;

namespace VellaTix.Sdk.XF.Definitions
{
    /// <summary>
    /// Values are single bits so that directions can be combined, for example Left | Up = 3.
    /// </summary>
    [Flags]
    public enum ContextMenuDirection
    {
        /// <summary>
        /// Any is zero, so it stands for no restriction. HasFlag(Any) is true for every value, so
        /// test for Any with equality instead.
        /// </summary>
        Any = 0,
        Left = 1,
        Up = 2,
        Right = 4,
        Down = 8,

        /// <summary>
        /// The menu opens from the tapped (parent) element towards its content, the platform's
        /// default placement (DroidContextMenuService's default).
        /// </summary>
        ParentToChild = 16
    }
}
