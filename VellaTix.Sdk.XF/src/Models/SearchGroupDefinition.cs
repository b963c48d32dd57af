namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// How the search page shows one result group the server returns (by its codename): the
    /// header's string key (after "sdk."), the carousel template, the layout kind and the page
    /// that shows all of the group's results.
    /// </summary>
    public class SearchGroupDefinition
    {
        public string Codename { get; set; }

        public string Translation { get; set; }

        public string ContainerSelectorKey { get; set; }

        public string ContainerLayoutKind { get; set; }

        public string DestinationPage { get; set; }
    }
}
