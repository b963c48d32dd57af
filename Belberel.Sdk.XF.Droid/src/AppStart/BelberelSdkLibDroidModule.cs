using VellaTix.Sdk.Lib.Droid.AppStart;

namespace Belberel.Sdk.Lib.Droid.AppStart
{
    /// <summary>
    /// The Belberel SDK's Android services: Belberel.Sdk is the VellaTix SDK under its older name,
    /// so its Lib.Droid layer is VellaTix.Sdk.Lib.Droid's, registered as CalleLinLibDroidModule does.
    /// </summary>
    public class BelberelSdkLibDroidModule : CalleLinLibDroidModule
    {
        public override string ModuleName => "BelberelSdkLibDroid";
    }
}
