/*
 * Keeps mini TV guide state as a Realm object, one record per Id; the two key constants name a
 * channel-view record and a now-on-TV record. ClearState empties ProgramItems only, keeping the
 * selection and the channel list.
 */
using System.Collections.Generic;
using PropertyChanged;
using Realms;

namespace VellaTix.Sdk.Abstractions.LiveData
{

    public class MiniTvGuideLiveData : RealmObject
    {
        public const string ByChannelsKeyId = "MiniByChannelsKeyId";
        public const string ByNowOnTvKeyId = "MiniByNowOnTvId";

        /// <summary>
        /// As the primary key, each stored record has a distinct Id, which defaults to the
        /// channel-view key.
        /// </summary>
        [PrimaryKey]
        [DoNotNotify]
        [PreserveAttribute]
        public string Id { get; set; } = ByChannelsKeyId;

        [DoNotNotify]
        [PreserveAttribute]
        public AssetLiveData CurrentProgram { get; set; }

        [DoNotNotify]
        [PreserveAttribute]
        public AssetLiveData SelectedChannel { get; set; }

        [PreserveAttribute]
        public IList<AssetLiveData> AvailableChannels { get; }

        [PreserveAttribute]
        public IList<AssetLiveData> ProgramItems { get; }

        [DoNotNotify]
        [PreserveAttribute]
        public bool IsEmptyProgramList { get; set; }

        [DoNotNotify]
        [PreserveAttribute]
        public string ProgramListEmptyAlert { get; set; }

        [DoNotNotify]
        [PreserveAttribute]
        public bool IsNowOnTvView { get; set; } = false;

        public void ClearState()
        {
            // On a managed object this must run inside a Realm write transaction.
            ProgramItems.Clear();
        }
    }
}
