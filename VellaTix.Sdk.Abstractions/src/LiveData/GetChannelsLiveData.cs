/*
 * A Realm object, keyed by Id, that stores a list of channel id strings.
 */
using PropertyChanged;
using Realms;
using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.LiveData
{
	[Preserve(AllMembers = true)]
	public class GetChannelsLiveData : RealmObject
	{
		[Preserve] public GetChannelsLiveData()
		{
		}

		public GetChannelsLiveData(string id)
		{
			Id = id;
		}

		[PrimaryKey, DoNotNotify, Preserve] public string Id { get; set; }

		/// <summary>
		/// Getter-only, so Realm supplies the list; change it by adding or removing items.
		/// </summary>
		[Preserve] public IList<string> ChannelsIds { get; }
	}
}
