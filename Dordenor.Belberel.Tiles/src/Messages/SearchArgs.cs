using System.Collections.Generic;

namespace Dordenor.Belberel.Tiles.Messages
{
    public class SearchArgs
    {
        public string PlatformCodename { get; set; }
        public string Query { get; set; }
        public string TokenValue { get; set; }
        /// <summary>
        /// Starts as an empty dictionary, so callers can add filters without creating one.
        /// </summary>
        public Dictionary<string, string> QueryFilters { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Уникальное значение для связки с логом поискового запроса
        /// </summary>
        public string ApplicationTag { get; set; }
    }
}
