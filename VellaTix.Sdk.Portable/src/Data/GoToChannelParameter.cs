/*
 * Immutable carrier of a channel codename and two flags, set only through the constructor;
 * NavigatedFromNowOnTv is false unless the caller passes it.
 */
namespace VellaTix.Sdk.Portable.Data
{
    public class GoToChannelParameter
    {
        public GoToChannelParameter(string channelCodename, bool hideInEpg, bool navigatedFromNowOnTv = false)
        {
            ChannelCodename = channelCodename;
            HideInEpg = hideInEpg;
            NavigatedFromNowOnTv = navigatedFromNowOnTv;
        }
        public string ChannelCodename { get; private set; }
        public bool HideInEpg { get; private set; }
        public bool NavigatedFromNowOnTv { get; private set; }
    }
}
