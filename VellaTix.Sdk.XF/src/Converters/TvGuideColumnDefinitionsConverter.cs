/*
 * Turns an AssetLiveData into four grid columns: the first is Auto-sized, and the other three are
 * sized by which of SecondItem and ThirdItem are present. A column whose item is missing collapses
 * to zero width. The converter works in one direction only.
 */
using System;
using System.Globalization;
using VellaTix.Sdk.Abstractions.LiveData;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Converters
{
    public class TvGuideColumnDefinitionsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is AssetLiveData assetLiveData)
            {
                // With no second or third item, column 1 takes all the remaining width and columns
                // 2 and 3 collapse.
                if (assetLiveData.SecondItem == null && assetLiveData.ThirdItem == null)
                {
                    return new ColumnDefinitionCollection
                    {
                       new ColumnDefinition { Width = GridLength.Auto },
                       new ColumnDefinition { Width = GridLength.Star },
                       new ColumnDefinition { Width = 0 },
                       new ColumnDefinition { Width = 0 },
                    };
                }

                // With only a third item, columns 1 and 3 share the remaining width 2:1. From 300
                // remaining pixels, column 1 gets 200 and column 3 gets 100.
                if (assetLiveData.SecondItem == null && assetLiveData.ThirdItem != null)
                {
                    return new ColumnDefinitionCollection
                    {
                       new ColumnDefinition { Width = GridLength.Auto },
                       new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) },
                       new ColumnDefinition { Width = 0 },
                       new ColumnDefinition { Width = GridLength.Star },
                    };
                }

                // With only a second item, columns 1 and 2 share the remaining width 1:2, and
                // column 3 collapses.
                if (assetLiveData.SecondItem != null && assetLiveData.ThirdItem == null)
                {
                    return new ColumnDefinitionCollection
                    {
                       new ColumnDefinition { Width = GridLength.Auto },
                       new ColumnDefinition { Width = GridLength.Star },
                       new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) },
                       new ColumnDefinition { Width = 0 },
                    };
                }

                // With both items present, the three star columns split the remaining width
                // equally.
                return new ColumnDefinitionCollection
                {
                       new ColumnDefinition { Width = GridLength.Auto },
                       new ColumnDefinition { Width = GridLength.Star },
                       new ColumnDefinition { Width = GridLength.Star },
                       new ColumnDefinition { Width = GridLength.Star },
                };
            }

            // Any other value, including null, yields a single default ColumnDefinition rather
            // than a collection.
            return new ColumnDefinition();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
