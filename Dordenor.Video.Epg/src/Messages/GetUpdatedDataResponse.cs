/*
 * Response listing updated entities, each with a program id, a channel id and an UpdateDataType
 * value; none of these fields has an explicit JSON key.
 */
using Dordenor.Common;
using System.Collections.Generic;

namespace Dordenor.Video.Epg.Messages
{
    public class GetUpdatedDataResponse : ServiceResponse
    {
        public List<UpdatedEntityResult> UpdatedEntities { get; set; }
    }

    public class UpdatedEntityResult
    {
        public int ProgramId { get; set; }
        public int ChannelId { get; set; }
        public UpdateDataType UpdateDataType { get; set; }
    }
}
