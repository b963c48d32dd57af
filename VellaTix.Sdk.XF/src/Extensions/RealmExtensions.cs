/*
 * Attached property that lets XAML hand a list of live-data items to an ItemsView or
 * DordenorGridView. The list is wrapped as a Realm collection, which raises collection change
 * notifications for the view. The change handler fires only when the bound value changes, so
 * setting the same list again does not rebind.
 */
using Realms;
using System.Collections;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Realms.Exceptions;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Extensions
{
    public static class RealmExtensions
    {
        /// <summary>
        /// Attached property that hands a stored list to an ItemsView or DordenorGridView as its
        /// ItemsSource.
        /// </summary>
        public static readonly BindableProperty RealmDataSourceProperty = BindableProperty.CreateAttached(
            "RealmDataSource",
            typeof(IReadOnlyList<RealmObjectBase>),
            typeof(VisualElement),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay,
            validateValue: null,
            propertyChanged: (bindable, _, newValue) =>
            {
                // The handler must run on the main thread because it sets a view's ItemsSource.
                ThreadUtil.AssertMainThread();
                
                // A null value is ignored, so clearing the binding leaves the previous ItemsSource
                // in place.
                if (newValue == null)
                {
                    return;
                }

                IRealmCollection<RealmObjectBase> dataSource = null;
                // Only a list that is also an IList<AssetLiveData> is used; any other list is
                // reported through Logger.Break and ignored.
                if (newValue is IList<AssetLiveData> realmData)
                {
                    dataSource = realmData.AsRealmCollection();
                }
                else
                {
                    Logger.Break("That shouldnt happen");
                    return;
                }

                // CollectionView derives from ItemsView and is handled here, while any view type
                // other than these two is reported and left unchanged.
                if (bindable is ItemsView collectionView)
                {
                    collectionView.ItemsSource = dataSource;
                }
                else if (bindable is DordenorGridView grid)
                {
                   grid.ItemsSource = dataSource;
                }
                else
                {
                    Logger.Break("That shouldnt happen");
                    return;
                }
            });

        /// <summary>
        /// The Get/Set naming lets XAML find the RealmDataSource attached property, and the getter
        /// casts the stored value back to the declared list type.
        /// </summary>
        public static IReadOnlyList<RealmObjectBase> GetRealmDataSource(BindableObject view)
        {
            return (IReadOnlyList<RealmObjectBase>) view.GetValue(RealmDataSourceProperty);
        }

        public static void SetRealmDataSource(BindableObject view, IReadOnlyList<RealmObjectBase> value)
        {
            view.SetValue(RealmDataSourceProperty, value);
        }
    }
}
