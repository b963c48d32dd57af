/*
 * Stores program tiles grouped by a key, such as a channel string or an hour, together with the
 * date they belong to. Only the date raises a change event.
 */
using System;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    public class TvGuideViewData<T> : BaseModel
    {
        private DateTime _date;
        private Dictionary<T, ThreadSafeObservableCollection<ITvGuideTileModel>> assetsDict;

        public TvGuideViewData()
        {
            assetsDict = new Dictionary<T, ThreadSafeObservableCollection<ITvGuideTileModel>>();
        }

        public DateTime Date
        {
            get => _date;
            set
            {
                if (DateTime.Equals(_date, value))
                {
                    return;
                }
                _date = value;
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => Date));
            }
        }

        public void Reset()
        {
            // Replaces the dictionary instead of clearing it, so collections already handed out
            // keep their tiles.
            assetsDict = new Dictionary<T, ThreadSafeObservableCollection<ITvGuideTileModel>>();
        }

        public ThreadSafeObservableCollection<ITvGuideTileModel> this[T key]
        {
            get
            {
                ThreadSafeObservableCollection<ITvGuideTileModel> value;
                // A missing key leaves value at null, so the getter returns null rather than
                // throwing.
                assetsDict.TryGetValue(key, out value);
                return value;
            }
            set
            {
                // A null key is ignored here instead of reaching the dictionary, which would
                // throw.
                if (key == null)
                {
                    return;
                }
                assetsDict[key] = value;
            }
        }
    }
}
