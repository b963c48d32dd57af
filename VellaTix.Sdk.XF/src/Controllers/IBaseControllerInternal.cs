/*
 * Internal-only contract for starting and stopping a controller timer.
 */
namespace VellaTix.Sdk.XF.Controllers
{
    internal interface IBaseControllerInternal
    {
        void StartTimer();
        void StopTimer();
    }
}
