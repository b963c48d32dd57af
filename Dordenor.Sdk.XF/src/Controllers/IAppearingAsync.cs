namespace Dordenor.Sdk.XF.Controllers
{
    using System.Threading.Tasks;

    /// <summary>
    /// This is an interface
    /// </summary>
    public interface IAppearingAsync
    {
        /// <summary>
        /// Called when the page appears and awaited by the caller.
        /// </summary>
        Task OnAppearingAsync();
    }
}
