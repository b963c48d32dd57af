namespace Dordenor.Sdk.XF.Controllers
{
    /// <summary>
    /// Contract for reacting to a presented-state change, given as a bool.
    /// </summary>
    public interface IPresentedChanged
    {
        void OnPresentedChanged(bool isPresented);
    }
}
