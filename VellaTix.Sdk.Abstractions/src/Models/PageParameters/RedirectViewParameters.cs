namespace VellaTix.Sdk.Abstractions.Models.PageParameters
{
    /// <summary>
    /// A menu entry that opens an address instead of a page.
    /// </summary>
    public class RedirectViewParameters : BaseViewParameters
    {
        public string Url { get; set; }
    }
}
