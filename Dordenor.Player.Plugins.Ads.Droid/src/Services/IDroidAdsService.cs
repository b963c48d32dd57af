namespace Dordenor.Player.Plugins.Abstractions.Services
{
    /// <summary>
    /// The Android ads service: the portable ads service, registered under its own name as well so
    /// Android code can ask for the IMA-backed one.
    /// </summary>
    public interface IDroidAdsService : IBaseAdsService
    {
    }
}
