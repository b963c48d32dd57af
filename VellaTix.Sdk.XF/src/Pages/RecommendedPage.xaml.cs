/*
 * Sets up a grid page of recommended items. The constructor caps the cells per row using an app
 * resource picked by image role. It passes the navigation model to a controller from the
 * overridable GetController and makes that controller the binding context. It also turns off the
 * iOS safe-area inset.
 */
using Dordenor.Modules.Mobile.Data;

using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Models.Navigation;
using VellaTix.Sdk.XF.Controllers;

using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

using Page = Xamarin.Forms.Page;
using Application = Xamarin.Forms.Application;

namespace VellaTix.Sdk.XF.Pages
{
    // Переиспользование кода через дженерик невозможно в xaml, поэтому дочерние классы не должны добавлять свой
    // инициализационный код. Если вдруг понадобится тот же интефейс не в качестве страницы,
    // лучше сделать отдельный дочерний класс и подключить его в сервисах
    public partial class RecommendedPage : BaseContentPage
    {
        public RecommendedPage(ToplistNavigationModel toplistNavigationModel)
        {
            InitializeComponent();

            DordenorGridView.MaxItemsPerRow = GetMaxItemsPerRow(toplistNavigationModel.ImageRole);
            RecommendedController controller = GetController();
            controller.SetParameter(toplistNavigationModel);
            BindingContext = controller;

            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(false);
        }

        /// <summary>
        /// Subclasses can override this to supply a different controller instance.
        /// </summary>
        protected virtual RecommendedController GetController()
        {
            return GetDependency<RecommendedController>();
        }

        private int GetMaxItemsPerRow(ImageRole imageRole)
        {
            string resourceKey = "MaxPhotoCellsInRow";
            if (imageRole == ImageRole.Poster)
            {
                resourceKey = "MaxPosterCellsInRow";
            }

            int maxCellsItInRow = 2;
            // A missing key, or a value that is not OnIdiom<int>, keeps the default of 2. For
            // example, Tablet=4 and Phone=3 yield 4 on a tablet and 3 elsewhere.
            if (Application.Current.Resources.TryGetValue(resourceKey, out object maxCellsInRow))
            {
                if (maxCellsInRow is OnIdiom<int> idiom)
                {
                    maxCellsItInRow = Device.Idiom == TargetIdiom.Tablet
                        ? idiom.Tablet
                        : idiom.Phone;
                }
            }

            // Zero or negative configured values fall back to 2.
            if (maxCellsItInRow < 1)
            {
                return 2;
            }

            return maxCellsItInRow;
        }
    }
}
