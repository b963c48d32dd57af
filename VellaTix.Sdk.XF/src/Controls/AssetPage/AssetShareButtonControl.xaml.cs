/*
 * Defines a frame-based control with no logic of its own; its content comes entirely from the
 * companion XAML, which is compiled at build time.
 */
using System.Diagnostics.CodeAnalysis;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.MarkupExtensions;
using VellaTix.Sdk.XF.ViewModels;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
#nullable enable

namespace VellaTix.Sdk.XF.Controls.AssetPage
{
    [SuppressMessage("ReSharper", "RedundantDefaultMemberInitializer")]
    [SuppressMessage("ReSharper", "VirtualMemberCallInConstructor")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetShareButtonControl : ExtendedFrame
    {
        public AssetShareButtonControl()
        {
            // Builds the child elements declared in the XAML; without this call the frame would
            // have no content.
            InitializeComponent();
        }
    }
}
