namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// The name the start modules register the grid scroll-position saver under; the saver
    /// itself is TalladexScrollPositionSaver.
    /// </summary>
    public class ScrollPositionSaver : TalladexScrollPositionSaver
    {
    }
}
