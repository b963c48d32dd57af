/*
 * Grid cell that, on initialization, loads its XAML layout and uses NativeGridView as its nested
 * grid view.
 */
namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
	public partial class SearchGroupContainerProgramsCell : global::VellaTix.Sdk.XF.DordenorGridViewControl.FastCell
	{
		protected override void InitializeCell()
		{
			InitializeComponent();
			this.NestedGridView = this.NativeGridView;
		}

		public SearchGroupContainerProgramsCell()
		{
		}
	}
}
