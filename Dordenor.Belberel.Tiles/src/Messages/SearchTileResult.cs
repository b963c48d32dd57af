namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// Adds highlight text to the base fields under its full, unshortened JSON key.
    /// </summary>
    public class SearchTileResult : BaseTileResult
    {
        /// <summary>
        /// Подстроки для выделения части текста в поисковой выдаче.
        /// Совпадения, нанйенные нечетким поиском выделению не подлежат.
        /// </summary>
        public string Highlight { get; set; }
    }
}
