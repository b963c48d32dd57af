/*
 * An observable collection that carries a fixed key alongside its items, filled once from the
 * given sequence.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Dordenor.Sdk.Abstractions.Data;

namespace Dordenor.Sdk.Portable.Infrastructure
{
    public class Grouping<K, T> : ThreadSafeObservableCollection<T>
    {
	    K key;

		public K Key
	    {
		    get { return key; }
		    private set
		    {
			    // PropertyChanged is raised only when the key really changes; the static Equals
			    // also handles null keys.
			    if (Equals(key, value))
			    {
				    return;
			    }

			    key = value;
			    OnPropertyChanged(new PropertyChangedEventArgs(nameof(Key)));
		    }
	    }

	    public Grouping(K key, IEnumerable<T> items)
        {
            Key = key;
            foreach (var item in items)
                Items.Add(item);
        }
	}
}
