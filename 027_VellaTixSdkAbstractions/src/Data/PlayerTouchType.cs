namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// None is last, so its value is 7, not 0.
    /// </summary>
    public enum PlayerTouchType
    {
        Click,
        SwipeRight,
        SwipeLeft,
        SwipeDown,
        SwipeUp,
        SwipeHorizontal,
        SwipeVertical,
        None
    }
}
