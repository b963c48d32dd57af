namespace Dordenor.Belberel.Tiles.Messages.AdvancedFilters
{
    /// <summary>
    /// Описание строки запроса на которую выполняется наложение продвинутого фильтра
    /// </summary>
    public class AdvancedFilterQueryDefinition : AdvancedFilterDefinition
    {
        /// <summary>
        /// Строка запроса с пользовательским вводом, участвующим в выполнении автодополнения
        /// </summary>
        public string QueryString { get; set; }
    }
}
