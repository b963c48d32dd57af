/*
 * Holds a list of channels, each with an id, name, codename and blocked flag, for a channel
 * blocking screen. The list model owns a ThreadSafeObservableCollection that the constructor
 * creates, and each BlockedChannelModel raises its own property changes through SetProperty.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using System;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.LiveData;

namespace VellaTix.Sdk.XF.Models
{
    public class BlockedChannelsListModel : BaseModel
    {
        private ThreadSafeObservableCollection<BlockedChannelModel> _channelList;

        public ThreadSafeObservableCollection<BlockedChannelModel> ChannelList
        {
            get => _channelList;
            set => SetProperty(ref _channelList, value, EqualityComparer<ThreadSafeObservableCollection<BlockedChannelModel>>.Default);
        }

        public BlockedChannelsListModel()
        {
            // Assigned through the property, so a new list model never starts with a null
            // ChannelList; the setter still allows replacing or clearing it later.
            ChannelList = new ThreadSafeObservableCollection<BlockedChannelModel>();
        }
    }
    /// <summary>
    /// One row of the list; IsBlocked is the only value a screen would typically toggle, and it is
    /// stored without touching the parent list.
    /// </summary>
    public class BlockedChannelModel : BaseModel
    {
        private int _id;
        private string _name;
        private string _codename;
        private bool _isBlocked;

        public int Id
        {
            get => _id;
            set => SetProperty(ref _id, value);
        }

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value, StringComparison.Ordinal);
        }

        public string Codename
        {
            get => _codename;
            set => SetProperty(ref _codename, value, StringComparison.Ordinal);
        }

        public bool IsBlocked
        {
            get => _isBlocked;
            set => SetProperty(ref _isBlocked, value);
        }
    }
}
