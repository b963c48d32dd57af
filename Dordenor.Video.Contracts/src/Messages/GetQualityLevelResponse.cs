/*
 * Service response that carries a single quality level result.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetQualityLevelResponse : ServiceResponse
    {
        public QualityLevelResult QualityLevel { get; set; }
    }
}
