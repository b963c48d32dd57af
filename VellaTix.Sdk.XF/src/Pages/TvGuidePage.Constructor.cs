/*
 * Gives the partial TvGuidePage class its parameterless constructor and marks the page as
 * implementing IScrollContentToTop.
 */
using Autofac;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Messages;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.MarkupExtensions;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Resources.Pages;
using VellaTix.Sdk.XF.Tiles;
using VellaTix.Sdk.XF.Tiles.ViewCells;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class TvGuidePage : IScrollContentToTop
    {
        public TvGuidePage()
        {
            // Builds the page from its XAML markup; named controls stay null until this runs, so
            // any setup added here must come after it.
            InitializeComponent();
        }
    }
}
