namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// The play area of a tile: a playable control (the cells style it as one) that runs
    /// PlayCommand when tapped.
    /// </summary>
    public class PlaySectionControl : PlayableControl
    {
    }
}
