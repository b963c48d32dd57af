using Dordenor.Modules.Mobile.AppStart;

namespace Belberel.Social.XF.AppStart
{
    /// <summary>
    /// Represents an registration of crucial services in the application container
    /// </summary>
    public class BelberelSocialXfModule : StartupModule
    {
        /// <summary>
        /// Gets the name of this module
        /// </summary>
        public override string ModuleName => "BelberelSocialXf";
    }
}
