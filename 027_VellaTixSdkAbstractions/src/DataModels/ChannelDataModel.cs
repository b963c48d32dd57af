namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// A channel of the EPG.
    /// </summary>
    public class ChannelDataModel
    {
        public string Codename { get; set; }
    }
}
