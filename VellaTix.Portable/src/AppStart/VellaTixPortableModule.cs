using Dordenor.Modules.Mobile.AppStart;
using Dordenor.Modules.Mobile.Data;

namespace VellaTix.Portable.AppStart
{
    public class VellaTixPortableModule : StartupModule
    {
        public override string ModuleName => "VellaTixPortableModule";

        /// <summary>
        /// The "sdk" texts, read from this assembly's Strings/Sdk files.
        /// </summary>
        public override StringFileDefinition[] StringFilesDefinitions =>
            new[] { new StringFileDefinition { RegisterKey = "sdk", AssemblyPathToStringsDir = "Strings.Sdk" } };
    }
}
