/*
 * Cell type whose XAML layout loads in the InitializeCell override, not in its constructor.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    public partial class AssetPosterCell : FastCell
    {
        protected override void InitializeCell()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The constructor does no layout work itself.
        /// </summary>
        public AssetPosterCell()
        {
        }
    }
}
