using Dordenor.Common.Contracts;

namespace Dordenor.ResourceStrings.Contracts
{
    /// <summary>
    /// The query result
    /// </summary>
    public  class GetStringResult : ServiceResultBase
    {
        /// <summary>
        /// The key of the query, e.g "WELCOME_SCREEN_TEXT"
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// The language of the query
        /// </summary>
        public string Language { get; set; }


        /// <summary>
        /// The value of the query result.
        /// </summary>
        public string Value { get; set; }
    }
}
