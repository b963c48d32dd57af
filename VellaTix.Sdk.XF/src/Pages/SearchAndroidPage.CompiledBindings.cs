/*
 * Provides typed static accessors that read and write values on a SearchViewModel, or on its Model
 * and Model.PageLiveData, for the search page's bindings. Each Get walks a fixed property path and
 * returns a pair: the value plus a flag that is true only when every object along the path was
 * non-null. Each Set walks the same path and assigns only when the path resolves, otherwise doing
 * nothing. The _Source, _Model and _PageLiveData helpers return the intermediate objects of a
 * path, from the view model itself down to the object that owns the final property.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class SearchAndroidPage : BaseSearchPage, IRemoveCastFromNavigation
    {
        /// <summary>
        /// One-step path: SearchCommand lives on the view model itself, so only Source needs a null
        /// check.
        /// </summary>
        static (ICommand, bool) _Binding_Model_SearchCommand_Get(SearchViewModel Source)
        {
            // With a null Source this yields (null, false), so a caller can tell "no path" apart
            // from a command that is really null.
            return Source != null ? (Source.SearchCommand, true) : default((ICommand, bool));
        }

        /// <summary>
        /// A null Source makes the assignment a silent no-op rather than throwing.
        /// </summary>
        static void _Binding_Model_SearchCommand_Set(SearchViewModel Source, ICommand value)
        {
            if (Source != null)
                Source.SearchCommand = value;
        }

        /// <summary>
        /// The path root is the view model itself, so this returns its argument unchanged,
        /// including null.
        /// </summary>
        static object _Binding_SearchCommand_Source(SearchViewModel Source)
        {
            return Source;
        }

        static (string, bool) _Binding_ViewModel_Model_Query_Get(SearchViewModel Source)
        {
            // Two-step path Source.Model.Query; the var patterns always match and only bind d and
            // e, so the explicit != null tests do the checking. Example: Source set but Model null
            // gives (null, false).
            return Source is var d && d != null && d.Model is var e && e != null ? (e.Query, true) : default((string, bool));
        }

        static void _Binding_ViewModel_Model_Query_Set(SearchViewModel Source, string value)
        {
            // The assignment happens only when both Source and Model are non-null; any other case
            // drops the value.
            if (Source is var d && d != null && d.Model is var e && e != null)
                e.Query = value;
        }

        static object _Binding_Query_Source(SearchViewModel Source)
        {
            return Source;
        }

        /// <summary>
        /// Dereferences Source without a check, so callers must pass a non-null view model; Model
        /// itself may come back null.
        /// </summary>
        static object _Binding_Query_Model(SearchViewModel Source)
        {
            return Source.Model;
        }

        /// <summary>
        /// This path has a Get but no Set here, so values only flow from Model.IsResultsInfoVisible
        /// to the view.
        /// </summary>
        static (bool, bool) _Binding_IsResultsInfoVisible_Get(SearchViewModel Source)
        {
            // The flag keeps a real false apart from an unresolved path: a live Model with the
            // property false gives (false, true), while a null Model gives (false, false).
            return Source is var d && d != null && d.Model is var e && e != null ? (e.IsResultsInfoVisible, true) : default((bool, bool));
        }

        static object _Binding_IsResultsInfoVisible_Source(SearchViewModel Source)
        {
            return Source;
        }

        static object _Binding_IsResultsInfoVisible_Model(SearchViewModel Source)
        {
            return Source.Model;
        }

        static (bool, bool) _Binding_IsParentalInfoVisible_Get(SearchViewModel Source)
        {
            return Source is var d && d != null && d.Model is var e && e != null ? (e.IsParentalInfoVisible, true) : default((bool, bool));
        }

        /// <summary>
        /// Writes back into Model only when the full path resolves, the same as the other setters.
        /// </summary>
        static void _Binding_IsParentalInfoVisible_Set(SearchViewModel Source, bool value)
        {
            if (Source is var d && d != null && d.Model is var e && e != null)
                e.IsParentalInfoVisible = value;
        }

        static object _Binding_IsParentalInfoVisible_Source(SearchViewModel Source)
        {
            return Source;
        }

        static object _Binding_IsParentalInfoVisible_Model(SearchViewModel Source)
        {
            return Source.Model;
        }

        static (bool, bool) _Binding_IsFuzzySearchInfoVisible_Get(SearchViewModel Source)
        {
            return Source is var d && d != null && d.Model is var e && e != null ? (e.IsFuzzySearchInfoVisible, true) : default((bool, bool));
        }

        static void _Binding_IsFuzzySearchInfoVisible_Set(SearchViewModel Source, bool value)
        {
            if (Source is var d && d != null && d.Model is var e && e != null)
                e.IsFuzzySearchInfoVisible = value;
        }

        static object _Binding_IsFuzzySearchInfoVisible_Source(SearchViewModel Source)
        {
            return Source;
        }

        static object _Binding_IsFuzzySearchInfoVisible_Model(SearchViewModel Source)
        {
            return Source.Model;
        }

        /// <summary>
        /// Same two-step Source.Model pattern as the other visibility flags, with a Get and a Set
        /// pair.
        /// </summary>
        static (bool, bool) _Binding_IsResultsVisible_Get(SearchViewModel Source)
        {
            return Source is var d && d != null && d.Model is var e && e != null ? (e.IsResultsVisible, true) : default((bool, bool));
        }

        static void _Binding_IsResultsVisible_Set(SearchViewModel Source, bool value)
        {
            if (Source is var d && d != null && d.Model is var e && e != null)
                e.IsResultsVisible = value;
        }

        static object _Binding_IsResultsVisible_Source(SearchViewModel Source)
        {
            return Source;
        }

        static object _Binding_IsResultsVisible_Model(SearchViewModel Source)
        {
            return Source.Model;
        }

        /// <summary>
        /// Three-step path Source.Model.PageLiveData.Items, read only; the list reference itself is
        /// returned, not a copy.
        /// </summary>
        static (System.Collections.Generic.IList<VellaTix.Sdk.Abstractions.LiveData.SearchCarouselLiveData>, bool) _Binding_Model_PageLiveData_Items_Get(SearchViewModel Source)
        {
            // Each level is checked in order; a null at any of Source, Model or PageLiveData
            // yields (null, false), and only all three present yields (Items, true).
            return Source is var d && d != null && d.Model is var e && e != null && e.PageLiveData is var f && f != null ? (f.Items, true) : default((System.Collections.Generic.IList<VellaTix.Sdk.Abstractions.LiveData.SearchCarouselLiveData>, bool));
        }

        static object _Binding_Items_Source(SearchViewModel Source)
        {
            return Source;
        }

        static object _Binding_Items_Model(SearchViewModel Source)
        {
            return Source.Model;
        }

        /// <summary>
        /// Dereferences both Source and Model unchecked, so both must be non-null before this is
        /// called; PageLiveData may still be null.
        /// </summary>
        static object _Binding_Items_PageLiveData(SearchViewModel Source)
        {
            return Source.Model.PageLiveData;
        }

        /// <summary>
        /// An unresolved path gives (0, false); the flag is the only way to tell this from a real
        /// MaxItemsPerRow of 0.
        /// </summary>
        static (int, bool) _Binding_MaxItemsPerRow_Get(SearchViewModel Source)
        {
            return Source is var d && d != null && d.Model is var e && e != null ? (e.MaxItemsPerRow, true) : default((int, bool));
        }

        /// <summary>
        /// Writes the row limit back into Model only when Source and Model exist.
        /// </summary>
        static void _Binding_MaxItemsPerRow_Set(SearchViewModel Source, int value)
        {
            if (Source is var d && d != null && d.Model is var e && e != null)
                e.MaxItemsPerRow = value;
        }

        static object _Binding_MaxItemsPerRow_Source(SearchViewModel Source)
        {
            return Source;
        }

        static object _Binding_MaxItemsPerRow_Model(SearchViewModel Source)
        {
            return Source.Model;
        }

        /// <summary>
        /// Two-step path to Model.IsLastSearchQueryVisible, with both a Get and a Set.
        /// </summary>
        static (bool, bool) _Binding_Model_IsLastSearchQueryVisible_Get(SearchViewModel Source)
        {
            return Source is var d && d != null && d.Model is var e && e != null ? (e.IsLastSearchQueryVisible, true) : default((bool, bool));
        }

        static void _Binding_Model_IsLastSearchQueryVisible_Set(SearchViewModel Source, bool value)
        {
            if (Source is var d && d != null && d.Model is var e && e != null)
                e.IsLastSearchQueryVisible = value;
        }

        static object _Binding_IsLastSearchQueryVisible_Source(SearchViewModel Source)
        {
            return Source;
        }

        static object _Binding_IsLastSearchQueryVisible_Model(SearchViewModel Source)
        {
            return Source.Model;
        }

        /// <summary>
        /// One-step path: the click command sits on the view model, not on Model.
        /// </summary>
        static (System.Windows.Input.ICommand, bool) _Binding_LastSearchQueryClickCommand_Get(SearchViewModel Source)
        {
            return Source != null ? (Source.LastSearchQueryClickCommand, true) : default((System.Windows.Input.ICommand, bool));
        }

        static void _Binding_LastSearchQueryClickCommand_Set(SearchViewModel Source, System.Windows.Input.ICommand value)
        {
            // With a null Source the new command is dropped.
            if (Source != null)
                Source.LastSearchQueryClickCommand = value;
        }

        static object _Binding_LastSearchQueryClickCommand_Source(SearchViewModel Source)
        {
            return Source;
        }

        /// <summary>
        /// Returns the ObservableCollection reference held by Model, so item changes seen through
        /// it are changes to Model's own list.
        /// </summary>
        static (System.Collections.ObjectModel.ObservableCollection<VellaTix.Sdk.Abstractions.Contracts.Messages.UserHistoryResponse>, bool) _Binding_LastSearchQueryList_Get(SearchViewModel Source)
        {
            return Source is var d && d != null && d.Model is var e && e != null ? (e.LastSearchQueryList, true) : default((System.Collections.ObjectModel.ObservableCollection<VellaTix.Sdk.Abstractions.Contracts.Messages.UserHistoryResponse>, bool));
        }

        static void _Binding_LastSearchQueryList_Set(SearchViewModel Source, System.Collections.ObjectModel.ObservableCollection<VellaTix.Sdk.Abstractions.Contracts.Messages.UserHistoryResponse> value)
        {
            // Replaces the whole collection object on Model rather than editing its items, and
            // only when Model exists.
            if (Source is var d && d != null && d.Model is var e && e != null)
                e.LastSearchQueryList = value;
        }

        static object _Binding_LastSearchQueryList_Source(SearchViewModel Source)
        {
            return Source;
        }

        static object _Binding_LastSearchQueryList_Model(SearchViewModel Source)
        {
            return Source.Model;
        }

        /// <summary>
        /// Two-step path to the logged-out no-results flag; the next group repeats it for the
        /// logged-in flag.
        /// </summary>
        static (bool, bool) _Binding_IsNoResultsNotLoggedVisible_Get(SearchViewModel Source)
        {
            return Source is var d && d != null && d.Model is var e && e != null ? (e.IsNoResultsNotLoggedVisible, true) : default((bool, bool));
        }

        static void _Binding_IsNoResultsNotLoggedVisible_Set(SearchViewModel Source, bool value)
        {
            if (Source is var d && d != null && d.Model is var e && e != null)
                e.IsNoResultsNotLoggedVisible = value;
        }

        static object _Binding_IsNoResultsNotLoggedVisible_Source(SearchViewModel Source)
        {
            return Source;
        }

        static object _Binding_IsNoResultsNotLoggedVisible_Model(SearchViewModel Source)
        {
            return Source.Model;
        }

        /// <summary>
        /// Same Source.Model pattern as the group above, for the logged-in no-results flag.
        /// </summary>
        static (bool, bool) _Binding_IsNoResultsLoggedVisible_Get(SearchViewModel Source)
        {
            return Source is var d && d != null && d.Model is var e && e != null ? (e.IsNoResultsLoggedVisible, true) : default((bool, bool));
        }

        static void _Binding_IsNoResultsLoggedVisible_Set(SearchViewModel Source, bool value)
        {
            if (Source is var d && d != null && d.Model is var e && e != null)
                e.IsNoResultsLoggedVisible = value;
        }

        static object _Binding_IsNoResultsLoggedVisible_Source(SearchViewModel Source)
        {
            return Source;
        }

        static object _Binding_IsNoResultsLoggedVisible_Model(SearchViewModel Source)
        {
            return Source.Model;
        }

        /// <summary>
        /// One-step path on the view model itself; Model plays no part in the loading indicator.
        /// </summary>
        static (bool, bool) _Binding_IsLoadingIndicatorVisible_Get(SearchViewModel Source)
        {
            return Source != null ? (Source.IsLoadingIndicatorVisible, true) : default((bool, bool));
        }

        static void _Binding_IsLoadingIndicatorVisible_Set(SearchViewModel Source, bool value)
        {
            if (Source != null)
                Source.IsLoadingIndicatorVisible = value;
        }

        static object _Binding_IsLoadingIndicatorVisible_Source(SearchViewModel Source)
        {
            return Source;
        }

        /// <summary>
        /// Despite the Model in its name, this reads Source.IsLoadingIndicatorVisible, the same
        /// property as the group above, so both groups resolve to one value.
        /// </summary>
        static (bool, bool) _Binding_Model_IsLoadingIndicatorVisible_Get(SearchViewModel Source)
        {
            return Source != null ? (Source.IsLoadingIndicatorVisible, true) : default((bool, bool));
        }

        static void _Binding_Model_IsLoadingIndicatorVisible_Set(SearchViewModel Source, bool value)
        {
            // Also writes the view model's own IsLoadingIndicatorVisible, so a write through
            // either group changes the value both groups read.
            if (Source != null)
                Source.IsLoadingIndicatorVisible = value;
        }

        /// <summary>
        /// The path has a single level, so the root view model is the only intermediate object
        /// returned.
        /// </summary>
        static object _Binding_Model_IsLoadingIndicatorVisible_Source(SearchViewModel Source)
        {
            return Source;
        }
    }
}
