/*
 * Internal contract for controllers to initialize, start and stop a timer.
 */
namespace Dordenor.Sdk.XF.Controllers
{
    internal interface IBaseControllerInternal
    {
        void InitializeTimer();

        void StartTimer();

        void StopTimer();
    }
}
