using Dordenor.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Dordenor.Video.Epg.Messages
{
    /// <summary>
    /// One day's grid: programs grouped per channel key, with ChannelOrder as display order.
    /// </summary>
    public class GetProgramsByDayResponse : ServiceResponse
    {
        [JsonProperty(PropertyName = "d")]
        public DateTimeOffset Day { get; set; }

        [JsonProperty(PropertyName = "chs")]
        public Dictionary<string, ProgramsWithStartDate> Channels { get; set; }

        /// <summary>
        /// Keys from Channels in display order, since the dictionary has none.
        /// </summary>
        [JsonProperty(PropertyName = "cho")]
        public List<string> ChannelOrder { get; set; }
    }

    /// <summary>
    /// Parallel lists: the item at the same index in each list describes one airing.
    /// </summary>
    public class ProgramsWithStartDate
    {
        /// <summary>
        /// The property is named Id but holds a list of program ids.
        /// </summary>
        [JsonProperty(PropertyName = "pids")]
        public List<int> Id { get; set; }

        [JsonProperty(PropertyName = "peid")]
        public List<string> ExternalId { get; set; }

        /// <summary>
        /// Время начала показа программы (список всех временных точек начала трансляций данной программы для позиции в сетке телепрограммы)
        /// </summary>
        [JsonProperty(PropertyName = "s")]
        public List<DateTimeOffset> StartDates { get; set; }

        /// <summary>
        /// Время окончания показа программы (список всех временных точек окончания трансляций данной программы для позиции в сетке телепрограммы)
        /// </summary>
        [JsonProperty(PropertyName = "sd")]
        public List<DateTimeOffset> StopDates { get; set; }
    }
}
