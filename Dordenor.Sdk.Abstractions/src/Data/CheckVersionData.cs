/*
 * Version-check result: the CheckVersionAction to take, plus a default title and text, help and
 * shop URLs, and a version string, all freely settable.
 */
using System;

namespace Dordenor.Sdk.Abstractions.Data
{
    public class CheckVersionData
    {
        public CheckVersionAction Action { get; set; }

        public string DefaultTitle { get; set; }

        public string DefaultText { get; set; }

        public string HelpUrl { get; set; }

        public string ShopUrl { get; set; }

        public string Version { get; set; }
    }
}
