namespace VellaTix.Sdk.XF.Pages
{
    /// <summary>
    /// Marks a page of the user's recordings.
    /// </summary>
    public interface IMyRecordingsPage
    {
    }
}
