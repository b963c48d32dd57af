using System;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Internal object "UserPpv"
    /// </summary>
    public class UserPpvResult
    {
        /// <summary>
        /// User identificator
        /// </summary>
        public int UserId { get; set; }
        /// <summary>
        /// Program identificator (Natural key:ProductId-ChannelId-Start)
        /// </summary>
        public int ProgramId { get; set; }
        /// <summary>
        /// Program codename (Natural key:ProductCodename-CahnnelCodename-Start)
        /// </summary>
        public string ProgramCodename { get; set; }
        /// <summary>
        /// Channel identificator (Natural key:ProductId-ChannelId-Start)
        /// </summary>
        public int ChannelId { get; set; }
        /// <summary>
        /// Channel codename (Natural key:ProductCodename-CahnnelCodename-Start)
        /// </summary>
        public string ChannelCodename { get; set; }
        /// <summary>
        /// Title of Program
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Start of availibility of Program with format "yyyy-MM-ddThh:mm:ss+02:00"
        /// </summary>
        public DateTimeOffset Start { get; set; }
        /// <summary>
        /// End of availibility of Program with format "yyyy-MM-ddThh:mm:ss+02:00"
        /// </summary>
        public DateTimeOffset Stop { get; set; }
        /// <summary>
        /// Flag for whether user is able to access and play current Program
        /// </summary>
        public bool IsAvailable { get; set; }
    }
}
