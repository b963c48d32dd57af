/*
 * Maps TV guide tile models to cell templates for a Xamarin.Forms list. The three templates are
 * built once in the constructor and stored by string key. OnSelectKeyedTemplate picks one from the
 * item's CellType and returns it with its key. OnSelectTemplate, which Forms calls, keeps only the
 * template. Items that aren't tile models, or that have any other cell type, get a null template.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.Definitions;
using VellaTix.Sdk.XF.Tiles.ViewCells;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles
{
	public class TvGuideDataTemplateSelector : DataTemplateSelector, IDataTemplateSelectorManager
	{
		/// <summary>
		/// Every selection reads from this dictionary, so all items of one cell type get the same
		/// DataTemplate instance. GetAllDataTemplates returns this same dictionary, so changes made
		/// through it alter what later selections return.
		/// </summary>
		private readonly IDictionary<string, DataTemplate> dataTemplates;

		public DataTemplate ChannelCellTemplate { get; set; }

		public DataTemplate HourCellTemplate { get; set; }

		private const string channelCellKey = "channelCell";
		private const string hourCellKey = "hourCell";
		private const string indicatorCellKey = "indicatorCell";

		public TvGuideDataTemplateSelector()
		{
			dataTemplates = new Dictionary<string, DataTemplate>
			{
				[channelCellKey] = new DataTemplate(typeof(TvGuideChannelAssetCell)),
				[hourCellKey] = new DataTemplate(typeof(TvGuideHourAssetCell)),
				[indicatorCellKey] = new DataTemplate(typeof(IndicatorCell))
			};
		}

		protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
		{
			return OnSelectKeyedTemplate(item).Value;
		}

		public (string Key, DataTemplate Value) OnSelectKeyedTemplate(object item)
		{
			if (!(item is ITvGuideTileModel tvGuideTileModel))
				return (null, null);

			switch (tvGuideTileModel.CellType)
			{
				case TvGuideCellType.ChannelCell:
					return (channelCellKey, dataTemplates[channelCellKey]);
				case TvGuideCellType.HourCell:
					return (hourCellKey, dataTemplates[hourCellKey]);
				case TvGuideCellType.IndicatorCell:
					return (indicatorCellKey, dataTemplates[indicatorCellKey]);
				default:
					return (null, null);
			}
		}

		public IDictionary<string, DataTemplate> GetAllDataTemplates()
		{
			return dataTemplates;
		}
	}
}
