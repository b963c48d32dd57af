/*
 * Remembers and restores the vertical scroll offset of DordenorGridView controls found on a page
 * by reflection, keyed by grid instance. When a page appears, each grid field or property gets a
 * scroll handler and is scrolled to its saved offset. When the page disappears, the live offsets
 * are passed to the saved set through Extend and the handler is removed. Calls with true and false
 * should come in pairs so that each subscription is undone.
 */
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;
using Dordenor.Sdk.Portable.Extensions;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class TalladexScrollPositionSaver : IScrollPositionSaver
    {
        /// <summary>
        /// Live offsets, updated on every scroll event and keyed by the sending grid.
        /// </summary>
        readonly Dictionary<object, int> currentYPositions;
        /// <summary>
        /// Offsets applied on the next appearing. Keys are grid instances, so a newly created grid
        /// starts without an entry.
        /// </summary>
        readonly Dictionary<object, int> onDisappearingYPositions;

        public TalladexScrollPositionSaver()
        {
            onDisappearingYPositions = new Dictionary<object, int>();
            currentYPositions = new Dictionary<object, int>();
        }

        public void InitializeNativeGridViewEvents(ContentPage page, bool isAppearing)
        {
            // Scans both fields and properties. GetRuntimeFields also returns non-public fields,
            // so privately held grids are found.
            SetNativeGridViewScroll(page, page.GetType().GetRuntimeFields(), isAppearing);

            SetNativeGridViewScroll(page, page.GetType().GetRuntimeProperties(), isAppearing);
        }

        void SetNativeGridViewScroll(DordenorGridView gridView, bool isAppearing)
        {
            if (gridView == null)
                return;

            if (isAppearing)
            {
                gridView.OnScroll += NativeGrid_OnScroll;
                // A grid seen for the first time is recorded at 0 so that the restore below always
                // has a value.
                if (!onDisappearingYPositions.ContainsKey(gridView))
                    onDisappearingYPositions[gridView] = 0;
                gridView.SetScrollYOnAppearing(onDisappearingYPositions[gridView]);
            }
            else
            {
                onDisappearingYPositions.Extend(currentYPositions);
                gridView.OnScroll -= NativeGrid_OnScroll;
            }
        }

        void NativeGrid_OnScroll(object sender, IGVScrollEventArgs e)
        {
            // The offset is truncated to an int; for example, 152.7 is stored as 152.
            currentYPositions[sender] = (int)e.CurrentY;
        }

        void SetNativeGridViewScroll(ContentPage page, IEnumerable<FieldInfo> fields, bool isAppearing)
        {
            // Only an exact DordenorGridView type matches. Subclasses or members typed as a base
            // type are skipped.
            foreach (var field in fields.Where(x => x.FieldType == typeof(DordenorGridView)))
            {
                var nativeGridView = field.GetValue(page) as DordenorGridView;
                SetNativeGridViewScroll(nativeGridView, isAppearing);
            }
        }

        void SetNativeGridViewScroll(ContentPage page, IEnumerable<PropertyInfo> properties, bool isAppearing)
        {
            foreach (var property in properties.Where(x => x.PropertyType == typeof(DordenorGridView)))
            {
                var nativeGridView = property.GetValue(page) as DordenorGridView;
                SetNativeGridViewScroll(nativeGridView, isAppearing);
            }
        }
    }
}
