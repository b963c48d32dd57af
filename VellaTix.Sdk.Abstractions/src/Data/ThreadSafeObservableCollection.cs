using System.Collections.Generic;

namespace VellaTix.Sdk.Abstractions.Data
{
	/// <summary>
	/// The VellaTix name of the Dordenor thread-safe collection, which its callers name fully qualified.
	/// </summary>
	public class ThreadSafeObservableCollection<T> : Dordenor.Sdk.Abstractions.Data.ThreadSafeObservableCollection<T>
	{
		public ThreadSafeObservableCollection(IEnumerable<T> collection) : base(collection)
		{
		}

		public ThreadSafeObservableCollection()
		{
		}
	}
}
