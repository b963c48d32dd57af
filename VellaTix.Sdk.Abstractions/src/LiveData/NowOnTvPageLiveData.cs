using PropertyChanged;
using Realms;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.LiveData
{
    public class NowOnTvPageLiveData : RealmObject
    {
		public const string PrimaryKeyId = "NowOnTvPageLiveData";

		/// <summary>
		/// Each instance takes the same fixed key, so only one page object is stored.
		/// </summary>
		[PrimaryKey]
		[DoNotNotify]
		public string Id { get; set; } = PrimaryKeyId;

		public IList<PageItem> Items { get; }

        /// <summary>
        /// this is Section as sent by the CMS on Now On Tv page 
        /// </summary>
		public class PageItem : EmbeddedObject
        {
            [DoNotNotify]
            public string HeaderText { get; set; }

			public IList<AssetLiveData> CarouselItems { get; }

            [DoNotNotify]
            public AssetLiveData Program { get; set; }
		}
	}
}
