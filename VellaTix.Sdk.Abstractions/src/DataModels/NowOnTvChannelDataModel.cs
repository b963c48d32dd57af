using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// A channel and its current programmes.
    /// </summary>
    public class NowOnTvChannelDataModel
    {
        public string Codename { get; set; }
        public IList<ProgramDataModel> Programs { get; set; }
    }
}
