namespace Velrazo.Mobile.AppStart
{
    using Dordenor.Sdk.Abstractions.Data;
    using Dordenor.Sdk.Portable.AppStart;

    public class VelrazoModule : StartupModule
    {
        public override string ModuleName => "Velrazo";

        public override StringFileDefinition[] StringFilesDefinitions
        {
            get
            {
                // A new array is built on each read, so callers never share one instance. Only the
                // "sdk" strings are registered.
                return new StringFileDefinition[]
                {
                    new StringFileDefinition()
                    {
                        RegisterKey = "sdk",
                        AssemblyPathToStringsDir = "Strings.Sdk"
                    },
                };
            }
        }
    }
}
