/*
 * Stores a labelled list of people as Realm embedded objects, each person holding a name and a
 * separator string; the string properties skip automatic change notification.
 */
using Realms;
using System.Collections.Generic;
using PropertyChanged;

namespace VellaTix.Sdk.Abstractions.LiveData
{
	public class PeopleListModel : EmbeddedObject
	{
		[DoNotNotify]
		public string Label { get; set; }
		public IList<Person> People { get; }
	}

	public class Person : EmbeddedObject
	{
		[DoNotNotify]
		public string Name { get; set; }
		[DoNotNotify]
		public string Seperator { get; set; }
	}
}
