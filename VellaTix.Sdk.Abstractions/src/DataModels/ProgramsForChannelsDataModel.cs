using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.DataModels
{
    public class ProgramsForChannelsDataModel : BaseDataModel
    {
        /// <summary>
        /// Programs here are held as the base type, so members of the derived program model are
        /// reachable only by casting.
        /// </summary>
        public string ChannelCodename { get; set; }

        public IEnumerable<BaseProgramDataModel> Programs { get; set; }
    }
}
