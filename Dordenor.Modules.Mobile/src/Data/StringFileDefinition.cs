/*
 * Pairs a registration key with an assembly path to a strings directory.
 */
namespace Dordenor.Modules.Mobile.Data
{
    public class StringFileDefinition
    {
        #region Properties
            public string RegisterKey { get; set; }

            public string AssemblyPathToStringsDir { get; set; }
        #endregion
    }
}
