/*
 * Request for one section by codename; it carries the raw Token string and a UserTokenResult as
 * two separate properties, with optional paging.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetSectionContentArgs : IPlatformArgs, IUserArgs
    {
        #region Properties

        public string PlatformCodename { get; set; }

        public string Token { get; set; }

        public UserTokenResult TokenResult { get; set; }

        public string SectionCodename { get; set; }

        public int? Page { get; set; }

        public int? Limit { get; set; }

        #endregion
    }
}
