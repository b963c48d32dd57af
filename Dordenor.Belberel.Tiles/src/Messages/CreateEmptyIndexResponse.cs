using Dordenor.Common;

namespace Dordenor.Belberel.Tiles.Messages
{
    /// <summary>
    /// "Ответ", полученный из Elasticsearch после попытки выполнить scroll запрос и обнаружение компоновщиком пустого индекса для выполняемого scroll поиска
    /// </summary>
    public class CreateEmptyIndexResponse : ServiceResponse
    {}
}
