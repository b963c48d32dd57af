using Dordenor.Modules.Mobile.AppStart;

namespace Belberel.Sdk.XF.AppStart
{
    /// <summary>
    /// The Belberel SDK's Forms services: the layer holds no class of its own, so the module only takes part
    /// in the start by name; the services are registered by the Dordenor and CalleLin modules.
    /// </summary>
    public class BelberelSdkXfModule : StartupModule
    {
        public override string ModuleName => "BelberelSdkXf";
    }
}
