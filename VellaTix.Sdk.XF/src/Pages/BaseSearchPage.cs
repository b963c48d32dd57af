/*
 * Adds a search-box view and an animation flag to a content page as two-way bindable properties.
 * Each setter returns early when the value is unchanged. Otherwise it stores the value through
 * SetValue and raises a change notification under the calling property's name.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    public class BaseSearchPage : BaseContentPage
    {
        /// <summary>
        /// 搜索框 View 依赖属性
        /// </summary>
        public static readonly BindableProperty SearchViewProperty =
            BindableProperty.Create(nameof(SearchView), typeof(View), typeof(BaseSearchPage), null,
                BindingMode.TwoWay);

        /// <summary>
        /// 搜索框 View
        /// </summary>
        public View SearchView
        {
            get => (View)GetValue(SearchViewProperty);
            set
            {
                // Uses object.Equals, so assigning the current view again, or null while it is
                // still at its null default, changes nothing.
                if (Equals(SearchView, value))
                    return;
                SetValue(SearchViewProperty, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 搜索框是否显示动画依赖属性
        /// </summary>
        public static readonly BindableProperty SearchDroidAnimationEnabledProperty =
            BindableProperty.Create(nameof(SearchAnimationEnabled), typeof(bool), typeof(BaseSearchPage), false,
                BindingMode.TwoWay);

        /// <summary>
        /// 搜索框是否显示动画
        /// </summary>
        public bool SearchAnimationEnabled
        {
            // The backing field is registered under the name SearchAnimationEnabled through
            // nameof, so bindings and change events use that name; the value defaults to false.
            get => (bool)GetValue(SearchDroidAnimationEnabledProperty);
            set
            {
                if (SearchAnimationEnabled == value)
                    return;
                SetValue(SearchDroidAnimationEnabledProperty, value);
                OnPropertyChanged();
            }
        }
    }
}
