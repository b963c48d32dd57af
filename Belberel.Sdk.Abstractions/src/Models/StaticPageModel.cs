using System;

namespace Belberel.Sdk.Abstractions.Models
{
    /// <summary>
    /// A static page listed in the app (terms, help): its codename, title and address.
    /// </summary>
    public class StaticPageModel
    {
        public string Codename { get; set; }

        public string Title { get; set; }

        public Uri Uri { get; set; }
    }
}
