/*
 * Code-behind for a XAML-defined grid cell whose only logic is loading its markup.
 */
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.Abstractions.LiveData;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    public partial class NowOnTvRecommendationCell : DordenorGridViewControl.FastCell
    {
        /// <summary>
        /// Builds the cell's views from XAML via the generated InitializeComponent, inside the base
        /// cell's initialization hook.
        /// </summary>
        protected override void InitializeCell() => InitializeComponent();
    }
}
