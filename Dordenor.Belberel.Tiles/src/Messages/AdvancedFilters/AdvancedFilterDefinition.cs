namespace Dordenor.Belberel.Tiles.Messages.AdvancedFilters
{
    /// <summary>
    /// Описание одного из продвинутых фильтров
    /// </summary>
    public class AdvancedFilterDefinition
    {
        /// <summary>
        /// Тип продвинутого фильтра
        /// </summary>
        public FilterType FilterType { get; set; }

        /// <summary>
        /// Кодненейм роли, участвующей в фильтрации
        /// </summary>
        public string RoleCodename { get; set; }

        /// <summary>
        /// Кодненейм типа отображаемого фильтрами элемента
        /// </summary>
        public string TypeCodename { get; set; }

        /// <summary>
        /// Необходимо ли отображать простые составляющие фильтра.
        /// При выполнении автодополнения без расширения данные по составляющим фильтра будут проигнорированы
        /// </summary>
        public bool AfterExpanding { get; set; }
    }
}
