/*
 * Reminder record joining a program (id, codename, title, start and stop) and its channel (title
 * and codename) with the reminder's own id, start date, email and send-email flag, each under a
 * short JSON key.
 */
using Dordenor.Common;
using Newtonsoft.Json;
using System;

namespace Dordenor.Video.Epg.Messages
{
    public class ProgramReminderResult
    {
        [JsonProperty(PropertyName = "ppid")]
        public int ProgramId { get; set; }

        [JsonProperty(PropertyName = "pps")]
        public DateTimeOffset ProgramStart { get; set; }

        [JsonProperty(PropertyName = "ppst")]
        public DateTimeOffset ProgramStop { get; set; }

        [JsonProperty(PropertyName = "ppc")]
        public string ProgramCodename { get; set; }

        [JsonProperty(PropertyName = "pct")]
        public string ChannelTitle { get; set; }

        [JsonProperty(PropertyName = "pcc")]
        public string ChannelCodename { get; set; }

        [JsonProperty(PropertyName = "ppt")]
        public string ProgramTitle { get; set; }

        /// <summary>
        /// ReminderStartDate is independent of ProgramStart; nothing here links the two.
        /// </summary>
        [JsonProperty(PropertyName = "prsd")]
        public DateTimeOffset ReminderStartDate { get; set; }

        [JsonProperty(PropertyName = "prid")]
        public int ReminderId { get; set; }

        [JsonProperty(PropertyName = "prem")]
        public string ReminderEmail { get; set; }

        [JsonProperty(PropertyName = "prse")]
        public bool ReminderSendEmail { get; set; }
    }
}
