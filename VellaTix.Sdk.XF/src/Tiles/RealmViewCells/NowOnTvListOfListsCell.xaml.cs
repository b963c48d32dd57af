/*
 * A FastCell subclass that loads its XAML layout during cell setup and leaves binding-context
 * changes to the base class.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using System.Reactive.Disposables;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    public partial class NowOnTvListOfListsCell : FastCell
    {
        protected override void InitializeCell()
        {
            // Builds the child views declared in this cell's XAML.
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }
    }
}
