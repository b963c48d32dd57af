using System.Collections.Generic;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.Navigation
{
    /// <summary>
    /// Lets a module's page names point at another module's pages: after
    /// ConfigureNewPageNames("A", "B"), a page name asked for module B is looked up as "A.name"
    /// and the mapped name is returned; names with no mapping are returned unchanged.
    /// </summary>
    public class PageNamesManager : IPageNamesManager
    {
        private readonly Dictionary<string, string> moduleNames = new Dictionary<string, string>();

        public Dictionary<string, string> DestinationPageNames { get; set; } = new Dictionary<string, string>();

        public void ConfigureNewPageNames(string sourceModuleName, string destinationModuleName)
        {
            moduleNames[destinationModuleName] = sourceModuleName;
        }

        public string GetPageForDestinationModuleName(string moduleName, string pageName)
        {
            if (moduleName != null && moduleNames.TryGetValue(moduleName, out var sourceModuleName)
                && DestinationPageNames.TryGetValue($"{sourceModuleName}.{pageName}", out var destinationPageName))
            {
                return destinationPageName;
            }

            return pageName;
        }
    }
}
