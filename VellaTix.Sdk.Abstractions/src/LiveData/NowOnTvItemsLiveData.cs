/*
 * Every instance defaults to the same primary key, so Realm keeps at most one stored list of these
 * live assets.
 */
using PropertyChanged;
using Realms;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.LiveData
{
	public class NowOnTvItemsLiveData : RealmObject
	{
		[PrimaryKey]
		[DoNotNotify]
		public string Id { get; set; } = PrimaryKeyId;

		public IList<AssetLiveData> Items { get; }

		public const string PrimaryKeyId = "NowOnTvLiveDataId";
	}
}
