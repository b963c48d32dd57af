using VellaTix.Sdk.XF.ViewModels;
using Rg.Plugins.Popup;
using Autofac;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Infrastructure.Devices;
using VellaTix.Sdk.Abstractions.Messages;
using VellaTix.Sdk.XF.Pages.Controls;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure.Globals;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class EpgOnPlayerPage : IEpgOnPlayerPage
    {
        /// <summary>
        /// The popup's layout and its fade in/out animation come from the XAML. The page itself
        /// adds no logic.
        /// </summary>
        public EpgOnPlayerPage()
        {
            InitializeComponent();
        }

    }
}
