/*
 * A ListView that runs ItemClickCommand with the tapped item.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// A list view that runs ItemClickCommand with the tapped item.
    /// </summary>
    public class CustomListView : ListView
    {
        public static readonly BindableProperty ItemClickCommandProperty = BindableProperty.Create(nameof(ItemClickCommand), typeof(ICommand), typeof(CustomListView));

        public ICommand ItemClickCommand { get => (ICommand)GetValue(ItemClickCommandProperty); set => SetValue(ItemClickCommandProperty, value); }

        public CustomListView()
        {
            // The tapped item is the command parameter. Nothing runs if the command is null or its
            // CanExecute returns false.
            ItemTapped += (sender, e) =>
            {
                if (ItemClickCommand?.CanExecute(e.Item) == true)
                {
                    ItemClickCommand.Execute(e.Item);
                }
            };
        }
    }
}
