namespace Dordenor.Sdk.XF.Controllers
{
    /// <summary>
    /// This is an interface
    /// </summary>
    public interface IAppearing
    {
        /// <summary>
        /// Called when the page appears.
        /// </summary>
        void OnAppearing();
    }
}
