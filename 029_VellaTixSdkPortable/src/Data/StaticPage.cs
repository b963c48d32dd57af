namespace VellaTix.Sdk.Portable.Data
{
    /// <summary>
    /// A link to a static web page (terms, help) listed in the menus.
    /// </summary>
    public class StaticPage
    {
        public string Title { get; set; }

        public string Uri { get; set; }
    }
}
