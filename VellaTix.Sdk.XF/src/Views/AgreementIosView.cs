using System;
using VellaTix.Sdk.Abstractions.Models;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Views
{
    /// <summary>
    /// iOS form of AgreementAndroidView: one agreement (an AgreementModel as binding context) as a
    /// check box with its text; CheckedChanged reports the box's new value.
    /// </summary>
    public class AgreementIosView : StackLayout
    {
        private readonly Controls.CheckBox checkBox = new Controls.CheckBox();

        public event EventHandler<bool> CheckedChanged;

        public AgreementIosView()
        {
            checkBox.SetBinding(Controls.CheckBox.CheckedProperty, new Binding(nameof(AgreementModel.AgreementValue), BindingMode.TwoWay));
            checkBox.SetBinding(Controls.CheckBox.DefaultTextProperty, nameof(AgreementModel.DefinitionText));
            checkBox.CheckedChanged += (sender, isChecked) => CheckedChanged?.Invoke(this, isChecked);
            Children.Add(checkBox);
        }
    }
}
