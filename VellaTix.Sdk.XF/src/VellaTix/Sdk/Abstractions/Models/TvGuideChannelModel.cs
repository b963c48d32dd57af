/*
 * Holds one channel's TV guide data and notifies bindings when it changes. Each setter returns
 * early when the value is unchanged, so a repeated assignment fires no event. Otherwise it stores
 * the value and raises OnPropertyChanged for the property and for any computed property that reads
 * it. BoxOpacity and GoToChannelParameter have no backing fields and are recomputed on every read,
 * so bound views refresh them only through those extra notifications.
 */
using System;
using System.Collections.Generic;
using VellaTix.Sdk.Portable.Data;

namespace VellaTix.Sdk.Abstractions.Models
{
	public class TvGuideChannelModel : BaseModel, IBaseChannelData
	{
		private int channelId;
		private string channelCodename;
		private string channelName;
		private bool isChannelPublished;
		private string channelIcon;
		private bool isChannelIconVisible;
		private bool isAllowedInRegion;
		private bool isRegionLimited;
		private int originEntityId;
		private bool hasPlayableStream;
		private bool isFavourite;
		private bool hideInEpg;
		private bool isSelected;
		private List<string> productCodenames;

		public int ChannelId
		{
			get => channelId;
			set
			{
				// A same-value assignment returns here without raising PropertyChanged; every
				// setter below follows this pattern.
				if (channelId == value)
					return;

				channelId = value;
				OnPropertyChanged(nameof(ChannelId));
			}
		}

		public string ChannelCodename
		{
			get => channelCodename;
			set
			{
				// The comparison is ordinal, so strings that differ only in case count as a
				// change.
				if (string.Equals(channelCodename, value, StringComparison.Ordinal))
					return;

				channelCodename = value;
				// GoToChannelParameter is built from ChannelCodename, so its bindings must be told
				// to re-read it too.
				OnPropertyChanged(nameof(GoToChannelParameter));
				OnPropertyChanged(nameof(ChannelCodename));
			}
		}

		public string ChannelName
		{
			get => channelName;
			set
			{
				if (string.Equals(channelName, value, StringComparison.Ordinal))
					return;

				channelName = value;
				OnPropertyChanged(nameof(ChannelName));
			}
		}

		public bool IsChannelPublished
		{
			get => isChannelPublished;
			set
			{
				if (isChannelPublished == value)
					return;

				isChannelPublished = value;
				OnPropertyChanged(nameof(IsChannelPublished));
			}
		}

		public string ChannelIcon
		{
			get => channelIcon;
			set
			{
				if (string.Equals(channelIcon, value, StringComparison.Ordinal))
					return;

				channelIcon = value;
				OnPropertyChanged(nameof(ChannelIcon));
			}
		}

		public bool IsChannelIconVisible
		{
			get => isChannelIconVisible;
			set
			{
				if (isChannelIconVisible == value)
					return;

				isChannelIconVisible = value;
				OnPropertyChanged(nameof(IsChannelIconVisible));
			}
		}

		public bool IsAllowedInRegion
		{
			get => isAllowedInRegion;
			set
			{
				if (isAllowedInRegion == value)
					return;

				isAllowedInRegion = value;
				OnPropertyChanged(nameof(IsAllowedInRegion));
			}
		}

		public bool IsRegionLimited
		{
			get => isRegionLimited;
			set
			{
				if (isRegionLimited == value)
					return;

				isRegionLimited = value;
				OnPropertyChanged(nameof(IsRegionLimited));
			}
		}

		public int OriginEntityId
		{
			get => originEntityId;
			set
			{
				if (originEntityId == value)
					return;

				originEntityId = value;
				OnPropertyChanged(nameof(OriginEntityId));
			}
		}

		public bool HasPlayableStream
		{
			get => hasPlayableStream;
			set
			{
				if (hasPlayableStream == value)
					return;

				hasPlayableStream = value;
				OnPropertyChanged(nameof(HasPlayableStream));
			}
		}

		public bool IsFavourite
		{
			get => isFavourite;
			set
			{
				if (isFavourite == value)
					return;

				isFavourite = value;
				OnPropertyChanged(nameof(IsFavourite));
			}
		}

		public bool HideInEpg
		{
			get => hideInEpg;
			set
			{
				if (hideInEpg == value)
					return;

				hideInEpg = value;
				// GoToChannelParameter also carries HideInEpg, which is why it gets the extra
				// notification.
				OnPropertyChanged(nameof(GoToChannelParameter));
				OnPropertyChanged(nameof(HideInEpg));
			}
		}

		public bool IsSelected
		{
			get => isSelected;
			set
			{
				if (isSelected == value)
					return;

				isSelected = value;
				// BoxOpacity is derived from IsSelected and has no change event of its own.
				OnPropertyChanged(nameof(BoxOpacity));
				OnPropertyChanged(nameof(IsSelected));
			}
		}

		/// <summary>
		/// A selected channel draws at full opacity and any other at 0.54. For example, setting
		/// IsSelected from false to true moves it from 0.54 to 1.
		/// </summary>
		public double BoxOpacity => IsSelected ? 1 : 0.54;

		public List<string> ProductCodenames
		{
			get => productCodenames;
			set
			{
				// List<T> doesn't override Equals, so this compares references. A new list with
				// the same items still raises a change, while editing the current list in place
				// raises nothing.
				if (Equals(ProductCodenames, value))
					return;

				productCodenames = value;
				OnPropertyChanged(nameof(ProductCodenames));
			}
		}

		/// <summary>
		/// A new instance is built on each read from the current codename and HideInEpg, and the
		/// third argument is always false.
		/// </summary>
		public GoToChannelParameter GoToChannelParameter => new GoToChannelParameter(ChannelCodename, HideInEpg, false);
	}
}
