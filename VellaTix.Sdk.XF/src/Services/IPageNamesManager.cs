/*
 * Maps page names between modules through a settable destination dictionary, source-to-destination
 * module configuration, and lookup of a page for a given module.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.XF.Services
{
    public interface IPageNamesManager
    {
        Dictionary<string, string> DestinationPageNames { get; set; }
        void ConfigureNewPageNames(string sourceModuleName, string destinationModuleName);
        string GetPageForDestinationModuleName(string moduleName, string pageName);
    }
}
