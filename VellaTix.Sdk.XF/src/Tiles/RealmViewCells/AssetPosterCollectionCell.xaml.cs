    /*
     * Code-behind for a XAML cell whose markup loads through the base cell's InitializeCell
     * override instead of its constructor.
     */
    using Xamarin.Forms.Xaml;
    
    namespace VellaTix.Sdk.XF.Tiles.RealmViewCells {
        
        
        public partial class AssetPosterCollectionCell : global::VellaTix.Sdk.XF.DordenorGridViewControl.FastCell {
            
            public AssetPosterCollectionCell() {
            }

            /// <summary>
            /// The constructor is empty, so this override is where the cell's XAML layout gets
            /// built.
            /// </summary>
            protected override void InitializeCell() {
                this.InitializeComponent();
            }
        }
    }
