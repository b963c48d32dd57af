/*
 * Service response that carries a list of quality level results.
 */
using System.Collections.Generic;
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetQualityLevelsResponse : ServiceResponse
    {
        public List<QualityLevelResult> QualityLevels { get; set; }
    }
}
