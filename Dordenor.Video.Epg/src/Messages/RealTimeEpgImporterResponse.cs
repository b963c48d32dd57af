using Dordenor.Common;
using System.Collections.Generic;

namespace Dordenor.Video.Epg.Messages
{
    /// <summary>
    /// Response from a realtime guide import.
    /// </summary>
    public class RealTimeEpgImporterResponse : ServiceResponse
    {
        /// <summary>
        /// Внешние идентификаторы программ, которые успешно импортированны
        /// </summary>
        public List<string> UpdatedEntitiesExternalIds { get; set; }
    }

}
