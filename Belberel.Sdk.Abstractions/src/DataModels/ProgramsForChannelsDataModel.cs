/*
 * Pairs a channel codename with its programs; entries are typed as BaseProgramDataModel, so
 * ProgramDataModel instances also fit.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.DataModels;

namespace Belberel.Sdk.Abstractions.DataModels
{
    public class ProgramsForChannelsDataModel : BaseDataModel
    {
        public string ChannelCodename { get; set; }
        public IEnumerable<BaseProgramDataModel> Programs { get; set; }
    }
}
