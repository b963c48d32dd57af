namespace VellaTix.Sdk.Abstractions.Models.PageParameters
{
    /// <summary>
    /// A page built from a CMS view.
    /// </summary>
    public class CmsViewParameters : BaseViewParameters
    {
        public CmsViewParameters()
        {
        }

        public CmsViewParameters(string viewKey) : base(viewKey)
        {
        }

        public string CmsViewCodename { get; set; }
    }
}
