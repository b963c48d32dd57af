using Dordenor.Common;

namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// "Ответ" по результату обработки поискового запроса
    /// </summary>
    public class ProcessQueryResponse : ServiceResponse
    {}
}
