using Dordenor.Modules.Mobile.AppStart;

namespace Belberel.Sdk.XF.Droid.AppStart
{
    /// <summary>
    /// The Belberel SDK's Forms services on Android: the layer holds no class of its own, so the module only takes part
    /// in the start by name; the services are registered by the Dordenor and CalleLin modules.
    /// </summary>
    public class BelberelSdkXfDroidModule : StartupModule
    {
        public override string ModuleName => "BelberelSdkXfDroid";
    }
}
