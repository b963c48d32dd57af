/*
 * Request naming a page by codename, with optional Page and Limit values that stay null when not
 * supplied.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetPageContentArgs : IPlatformArgs, IUserArgs
    {
        #region Properties

        public string PlatformCodename { get; set; }

        public string Token { get; set; }

        public string PageCodename { get; set; }

        public int? Page { get; set; }

        public int? Limit { get; set; }

        #endregion
    }
}
