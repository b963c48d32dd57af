namespace VellaTix.Sdk.Abstractions.Models.PageParameters
{
    /// <summary>
    /// A page built from a main view (list of lists) of the CMS.
    /// </summary>
    public class MainViewParameters : BaseViewParameters
    {
        public MainViewParameters()
        {
        }

        public MainViewParameters(string viewKey) : base(viewKey)
        {
        }

        public string MainViewCodename { get; set; }
    }
}
