namespace VellaTix.Sdk.XF.Pages
{
    /// <summary>
    /// Marks the TV guide shown over the player (its pages and view model).
    /// </summary>
    public interface IEpgOnPlayerPage
    {
    }
}
