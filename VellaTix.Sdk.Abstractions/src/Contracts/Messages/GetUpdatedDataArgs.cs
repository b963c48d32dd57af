/*
 * Request for updated entities on a platform. The response lists each change as a program id, a
 * channel id and an UpdateDataType. Both ids are non-nullable ints, so an unset one reads as 0.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Utils;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class GetUpdatedDataArgs
    {
        public string PlatformCodename { get; set; }
    }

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
