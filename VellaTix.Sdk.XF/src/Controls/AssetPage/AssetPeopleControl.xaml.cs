/*
 * Wraps XAML-defined content in a StackLayout and turns a tap on that content into execution of a
 * bindable command. The tap handler reads the command through its property at tap time, so it uses
 * whatever is bound at that moment.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls.AssetPage;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AssetPeopleControl : StackLayout
{
    public AssetPeopleControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Defaults to null and binds one-way, so the view model supplies the command and the control
    /// never pushes a value back.
    /// </summary>
    public static readonly BindableProperty PersonTappedCommandProperty =
        BindableProperty.Create(
            nameof(PersonTappedCommand),
            typeof(ICommand),
            typeof(AssetPeopleControl),
            default(ICommand),
            BindingMode.OneWay);

    public ICommand PersonTappedCommand
    {
        get => (ICommand)GetValue(PersonTappedCommandProperty);
        set
        {
            // Returns early when the same command is assigned again, so no value is stored and no
            // change is raised.
            if (Equals(PersonTappedCommand, value))
            {
                return;
            }

            SetValue(PersonTappedCommandProperty, value);
            OnPropertyChanged(nameof(PersonTappedCommand));
        }
    }

    private void TapGestureRecognizer_OnTapped(object sender, EventArgs e)
    {
        // Passes a null parameter and does nothing when no command is bound.
        PersonTappedCommand?.Execute(null);
    }
}
