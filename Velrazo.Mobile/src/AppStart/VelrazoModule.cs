/*
 * Registers the app as a startup module named Velrazo and tells the module system where its
 * localized string files are.
 */
namespace Velrazo.Mobile.AppStart
{
    using Dordenor.Modules.Mobile.AppStart;
    using Dordenor.Modules.Mobile.Data;

    public class VelrazoModule : StartupModule
    {
        public override string ModuleName => "Velrazo";

        public override StringFileDefinition[] StringFilesDefinitions
        {
            get
            {
                return new StringFileDefinition[]
                {
                    new StringFileDefinition()
                    {
                        // The only string set is registered under the key sdk and read from the
                        // Strings.Sdk directory in the assembly. The getter builds a new array on
                        // every read.
                        RegisterKey = "sdk",
                        AssemblyPathToStringsDir = "Strings.Sdk"
                    },
                };
            }
        }
    }
}
