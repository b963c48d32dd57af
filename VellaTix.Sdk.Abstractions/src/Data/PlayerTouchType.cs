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
        None,
        DoubleTap,
        // Names of the Android state configurations: any swipe, and the older spellings.
        Swipe,
        NotOverridden_Click = Click,
        Swipe_Left = SwipeLeft,
        Swipe_Right = SwipeRight
    }
}
