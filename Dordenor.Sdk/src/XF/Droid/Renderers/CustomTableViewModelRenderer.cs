/*
 * Renders a table view with some sections hidden and restyles rows it treats as section headers.
 * When built from an ExtendedTableView, it lays the sections out as flat row positions and records
 * the positions of hidden sections. It then maps each visible position to an underlying one. Count
 * shrinks by the number of hidden rows, and GetView translates each requested position through the
 * map before asking the base renderer for the view. Rows whose cell is exactly a TextCell and
 * whose view is a LinearLayout get the table's header color, font, size and divider color.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Dordenor.Sdk.XF.Controls;
using Dordenor.Sdk.XF.Droid.Extensions;
using Java.Lang;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Dordenor.Sdk.XF.Droid.Renderers
{
    public class CustomTableViewModelRenderer : TableViewModelRenderer
    {
        private readonly System.Collections.Generic.List<int> hiddenCellIndexes = new System.Collections.Generic.List<int>();
        private readonly System.Collections.Generic.Dictionary<int, int> newIndexes = new System.Collections.Generic.Dictionary<int, int>();

        private Xamarin.Forms.Color headerColor;
        private Xamarin.Forms.Color dividerColor;

        private string fontFamily;
        private double fontSize;

        private System.Collections.Generic.List<string> hiddenSections;

        private int itemsCount;

        public CustomTableViewModelRenderer(Context context, global::Android.Widget.ListView listView, TableView view) : base(context, listView, view)
        {
            if (view is ExtendedTableView extendedTableView)
            {
                dividerColor = extendedTableView.HeaderDividerColor;
                headerColor = extendedTableView.HeaderTextColor;

                fontFamily = extendedTableView.HeaderFontFamily;
                fontSize = extendedTableView.FontSize;

                hiddenSections = extendedTableView.HiddenSectionsList;

                // CheckHiddenCell must run before SetNewIndexes, because Count bounds the mapping
                // loop and subtracts the hidden rows that CheckHiddenCell collects.
                CheckHiddenCell(extendedTableView);
                SetNewIndexes();
            }
        }

        private void SetNewIndexes()
        {
            // Each visible position i maps to the smallest underlying position, from i up, that is
            // neither hidden nor already mapped. With hidden rows 3 and 4 and seven rows in all,
            // positions 0 to 4 map to 0, 1, 2, 5 and 6.
            for (var i = 0; i < Count; i++)
            {
                var newIndex = i;

                if (!(hiddenCellIndexes is null) && hiddenCellIndexes.Count > 0)
                {
                    while (hiddenCellIndexes.Contains(newIndex) || newIndexes.Any(x => x.Value == newIndex))
                    {
                        newIndex++;
                    }
                }

                newIndexes.Add(i, newIndex);
            }
        }

        private void CheckHiddenCell(ExtendedTableView extendedTableView)
        {
            var root = extendedTableView.Root.GetEnumerator();

            if (root is null)
                return;

            // Each section takes one header row plus one row per cell. With sections of 2, 1 and 1
            // cells where the middle one is hidden, rows 3 and 4 are recorded as hidden and the
            // total is 7.
            var counter = 0;

            while (root.MoveNext())
            {
                var cur = root.Current;

                if (extendedTableView.HiddenSectionsList != null && extendedTableView.HiddenSectionsList.Contains(cur.Title))
                {
                    hiddenCellIndexes.Add(counter);

                    for (var j = 1; j <= cur.Count; j++)
                    {
                        counter++;
                        hiddenCellIndexes.Add(counter);
                    }
                }
                else
                {
                    for (var j = 1; j <= cur.Count; j++)
                    {
                        counter++;
                    }
                }
                counter++;
            }

            itemsCount = counter; 
        }

        public override int Count => base.Count - hiddenCellIndexes.Count;

        public override global::Android.Views.View GetView(int position, global::Android.Views.View convertView, ViewGroup parent)
        {
            newIndexes.TryGetValue(position, out position);
            var child = base.GetView(position, convertView, parent);

            // Comparing with GetType matches TextCell only, not its subclasses.
            if (GetCellForPosition(position).GetType() != typeof(TextCell) || !(child is LinearLayout layout))
            {
                return child;
            }

            SetHeaderAppearance(layout);
            return child;
        }

        private void SetHeaderAppearance(LinearLayout layout)
        {
            // The header text is looked for at a fixed nesting depth. If the layout doesn't have
            // that shape, only the divider is recolored.
            if (layout.GetChildAt(0) is LinearLayout firstLayout && firstLayout.GetChildAt(1) is LinearLayout secondLayout)
                if (secondLayout.GetChildAt(0) is TextView text)
                {
                    SetTextAppearance(text);
                }

            // GetChildAt returns null when the layout has no second child, so the divider is
            // skipped in that case.
            var divider = layout.GetChildAt(1);
            if (!(divider is null))
            {
                divider.SetBackgroundColor(dividerColor.ToAndroid());
            }
        }

        private void SetTextAppearance(TextView text)
        {
            text.SetTextColor(headerColor.ToAndroid());
            if (!string.IsNullOrWhiteSpace(fontFamily))
            {
                var typeFace = Typeface.CreateFromAsset(Context.Assets, $"Fonts/{fontFamily}");
                text.SetTypeface(typeFace, TypefaceStyle.Normal);
            }
            text.SetTextSize(ComplexUnitType.Sp, (float)fontSize);
        }
    }
}
