namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// Параметры для получения списка доступных фильтров
    /// </summary>
    public class GetFilterArgs : FilterTilesV2Args
    {}
}
