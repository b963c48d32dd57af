namespace VellaTix.Sdk.XF.Pages
{
    /// <summary>
    /// Marks a page or controller that casting is left when navigating to it.
    /// </summary>
    public interface IRemoveCastFromNavigation
    {
    }
}
