/*
 * Button control whose look is defined in paired XAML.
 */
using System.CodeDom.Compiler;
using VellaTix.Sdk;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls;

public partial class BuyControl : ExtendedButton
{
    /// <summary>
    /// Loads the paired XAML markup.
    /// </summary>
    public BuyControl() => InitializeComponent();
}
