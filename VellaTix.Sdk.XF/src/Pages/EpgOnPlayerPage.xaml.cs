/*
 * Code-behind for a XAML page implementing IEpgOnPlayerPage; its constructor only loads the
 * markup-defined UI through InitializeComponent.
 */
using VellaTix.Sdk.XF.ViewModels;
using Rg.Plugins.Popup;
using Autofac;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class EpgOnPlayerPage : IEpgOnPlayerPage
    {
        public EpgOnPlayerPage()
        {
            InitializeComponent();
        }

    }
}
