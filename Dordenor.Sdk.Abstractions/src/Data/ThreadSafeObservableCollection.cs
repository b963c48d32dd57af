/*
 * ObservableCollection whose hidden list members and indexer take one private lock, and which
 * re-raises any item's PropertyChanged as a Replace notification. These members are hidden with
 * new rather than overridden, so the lock applies only when they are called through this type, not
 * through ObservableCollection, IList<T> or ICollection<T>.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Dordenor.Sdk.Abstractions.Data
{
	public class ThreadSafeObservableCollection<T> : ObservableCollection<T>
	{
		/// <summary>
		/// The one lock shared by every hidden member; for Add, Insert, Remove and Clear,
		/// CollectionChanged handlers run while it is held.
		/// </summary>
		readonly object locker = new object();

		public ThreadSafeObservableCollection(IEnumerable<T> collection) : this()
		{
			// A null collection gives an empty list; each item goes through base.Add, so it raises
			// CollectionChanged and gets its PropertyChanged handler without taking the lock.
			if (collection != null)
				foreach (var item in collection)
					base.Add(item);
		}

		public ThreadSafeObservableCollection()
		{
		}

		public new void Add(T item)
		{
			lock (locker)
				base.Add(item);
		}

		public new void Clear()
		{
			lock (locker)
			{
				// ObservableCollection's Clear raises a Reset event with no OldItems, so the
				// handlers are detached here first; without this they would stay attached to
				// removed items.
				foreach (var item in Items)
					if (item is INotifyPropertyChanged observableItem)
						observableItem.PropertyChanged -= ItemPropertyChanged;
				base.Clear();
			}
		}

		public new bool Contains(T item)
		{
			lock (locker)
				return base.Contains(item);
		}

		public new void CopyTo(T[] array, int arrayIndex)
		{
			lock (locker)
				base.CopyTo(array, arrayIndex);
		}

		public new int Count
		{
			get
			{
				lock (locker)
					return base.Count;
			}
		}

		public new bool Remove(T item)
		{
			lock (locker)
				return base.Remove(item);
		}

		public new int IndexOf(T item)
		{
			lock (locker)
				return base.IndexOf(item);
		}

		public new void Insert(int index, T item)
		{
			lock (locker)
				base.Insert(index, item);
		}

		public new void RemoveAt(int index)
		{
			lock (locker)
			{
				// An index at or past Count is ignored rather than thrown, so with 3 items
				// RemoveAt(3) just returns; a negative index still reaches base and throws.
				if (base.Count == 0 || base.Count <= index)
					return;
				base.RemoveAt(index);
			}
		}

		public new T this[int index]
		{
			get
			{
				lock (locker)
					return base[index];
			}
			set
			{
				lock (locker)
				{
					// The setter ignores an index at or past Count, as RemoveAt does; the getter
					// has no such check and throws.
					if (base.Count == 0 || base.Count <= index)
						return;
					base[index] = value;
				}
			}
		}

		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			base.OnCollectionChanged(e);

			// New items get the handler and removed ones lose it; an item added twice gets two
			// subscriptions and raises two events per change.
			if (e.NewItems != null)
			{
				foreach (object item in e.NewItems)
				{
					if (item is INotifyPropertyChanged observableItem)
					{
						observableItem.PropertyChanged += ItemPropertyChanged;
					}
				}
			}

			if (e.OldItems != null)
			{
				foreach (object item in e.OldItems)
				{
					if (item is INotifyPropertyChanged observableItem)
					{
						observableItem.PropertyChanged -= ItemPropertyChanged;
					}
				}
			}
		}

		void ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Reports a change as a Replace of the item with itself at its first index.
			// OnCollectionChanged then adds and removes the handler once each, so it stays
			// attached exactly once.
			var arg = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, sender, sender, IndexOf((T)sender));
			OnCollectionChanged(arg);
		}
	}
}
