/*
 * Holds the saved state of one carousel section as a Realm embedded object, so it is stored inside
 * a parent object rather than as its own record. Nearly every scalar property is marked to skip
 * automatic change notification. SectionType is the exception: it raises the notification itself
 * and is stored underneath as an integer.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Infrastructure;
using Realms;
using System.Collections.Generic;
using SectionTemplate = VellaTix.Sdk.Abstractions.Contracts.Messages.SectionTemplate;
using PageContentResult = Dordenor.Video.Contracts.Messages.PageContentResult;

namespace VellaTix.Sdk.Abstractions.LiveData
{
	public class ListOfListsCarouselLiveData : EmbeddedObject, ICarouselLiveData
	{
		[PropertyChanged.DoNotNotify]
		public double TileHeight { get; set; }
		[PropertyChanged.DoNotNotify]
		public double TileWidth { get; set; }
		[PropertyChanged.DoNotNotify]
		public bool IsSubheaderArrowVisible { get; set; }
		[PropertyChanged.DoNotNotify]
		public string HeaderText { get; set; }

		public SectionType SectionType
		{
			get => (SectionType)SectionTypeValue;
			set
			{
				// Compares through the getter, so assigning the current value writes nothing and
				// raises no notification.
				if (SectionType == value) return;

				SectionTypeValue = (int)value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// Backing store for SectionType, which is kept as the enum's int value and cast back on
		/// read; it is private so callers go through SectionType.
		/// </summary>
		[PropertyChanged.DoNotNotify]
		private int SectionTypeValue { get; set; }
		[PropertyChanged.DoNotNotify]
		public int AllItemsCount { get; set; }
		/// <summary>
		/// Get-only, so Realm supplies the list and callers change its contents instead of
		/// assigning a new list.
		/// </summary>
		public IList<AssetLiveData> Items { get; }
		[PropertyChanged.DoNotNotify]
		public NowOnTvItemsLiveData NowOnTvLiveData { get; set; }
		[PropertyChanged.DoNotNotify]
		public string ToplistCodename { get; set; }
		[PropertyChanged.DoNotNotify]
		public string SlotCodename { get; set; }
		[PropertyChanged.DoNotNotify]
		public SectionTemplate SectionTemplate { get; set; }
		[PropertyChanged.DoNotNotify]
		public string SectionContentCodename { get; set; }
		[PropertyChanged.DoNotNotify]
		public PageContentResult Cms { get; set; }
		[PropertyChanged.DoNotNotify]
		public string TemplateSelectorKey { get; set; }
		[PropertyChanged.DoNotNotify]
		public string PortalName { get; set; }
		[PropertyChanged.DoNotNotify]
		public AlgorithmParameters AlgorithmParameters { get; set; }
		[PropertyChanged.DoNotNotify]
		public string SectionId { get; set; }
	}
}
