/*
 * WCF request message that carries the single channel model to add or update.
 */
namespace Dordenor.Video.Epg.Management
{
    using System.Runtime.Serialization;

    [DataContract]
    public class AddOrUpdateChannelArgs
    {
        [DataMember]
        public ChannelManagementModel Channel { get; set; }
    }
}
