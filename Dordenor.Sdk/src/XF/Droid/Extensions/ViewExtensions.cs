/*
 * Flattens an Android view tree into a list by recursion, then searches that list for the first
 * view of a given type.
 */
using System.Collections.Generic;
using System.Linq;
using AView = Android.Views.View;
using AViewGroup = Android.Views.ViewGroup;

namespace Dordenor.Sdk.XF.Droid.Extensions
{
    public static class ViewExtensions
    {
        public static List<AView> GetAllChildViews(this AView parentView)
        {
            if (!(parentView is AViewGroup viewGroup))
                return new List<AView> { parentView };

            var result = new List<AView>();
            for (int index = 0; index < viewGroup.ChildCount; index++)
            {
                var child = viewGroup.GetChildAt(index);
                var list = new List<AView> { child };
                list.AddRange(child.GetAllChildViews());
                result.AddRange(list);
            }
            // Distinct removes duplicates left by leaf children, since each leaf is added directly
            // and again as its own recursive result. A group holding leaf A and group H, with H
            // holding leaf B, gives A, A, H, B, B, which becomes A, H, B.
            return result.Distinct().ToList();
        }
        public static T GetFirstChildOfType<T>(this AView parentView)
        {
            return parentView.GetAllChildViews().OfType<T>().FirstOrDefault();
        }
    }
}
