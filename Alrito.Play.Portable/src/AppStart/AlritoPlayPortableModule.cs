using Dordenor.Modules.Mobile.AppStart;
using Dordenor.Modules.Mobile.Data;

namespace Alrito.Play.Portable.AppStart
{
    public class AlritoPlayPortableModule : StartupModule
    {
        public override string ModuleName => "AlritoPlayPortableModule";

        /// <summary>
        /// The "sdk" texts, read from this assembly's Strings/Sdk files.
        /// </summary>
        public override StringFileDefinition[] StringFilesDefinitions =>
            new[] { new StringFileDefinition { RegisterKey = "sdk", AssemblyPathToStringsDir = "Strings.Sdk" } };
    }
}
