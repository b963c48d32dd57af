using Dordenor.Common;
using System.Collections.Generic;

namespace Dordenor.Video.Epg.Messages
{
    /// <summary>
    /// Схема ответа RunUpdateRealTimeEpgProcess
    /// </summary>
    public class RunUpdateRealTimeEpgProcessResponse : ServiceResponse
    {
        /// <summary>
        /// Внешние идентификаторы программ, которые успешно импортированны
        /// </summary>
        public List<string> UpdatedEntitiesExternalIds { get; set; }
    }
}
