/*
 * Bindable models for the user-information edit screens: a free-text field, a pick-one list with
 * an "other" entry, and a first/last name pair. Every setter returns early when the value is
 * unchanged, comparing strings ordinally so case differences count as changes. A property-changed
 * notification is raised only for a real change.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;

namespace Beltetec.XF.Models;

/// <summary>
/// State for editing one text value: the label, the text, which keyboard to offer, a length limit
/// and a placeholder.
/// </summary>
public class UserInfoChangeModel : BaseModel
{
    private string title;
    private string value;
    private bool isNumericKeyboard;
    /// <summary>
    /// Starts at 30, so a model that never sets a limit still carries one.
    /// </summary>
    private int maxCharacterNumber = 30;
    private string placeholder;

    public string Title
    {
        get => title;

        set
        {
            if (string.Equals(title, value, StringComparison.Ordinal))
            {
                return;
            }

            this.title = value;
            RaisePropertyChanged();
        }
    }

    public string Value
    {
        // Inside a getter, value names the field, since only setters have an implicit value
        // parameter.
        get => value;

        set
        {
            // this.value is the field, while the bare value is the incoming argument that shares
            // its name.
            if (string.Equals(this.value, value, StringComparison.Ordinal))
            {
                return;
            }

            this.value = value;
            RaisePropertyChanged();
        }
    }

    public bool IsNumericKeyboard
    {
        get => isNumericKeyboard;

        set
        {
            if (isNumericKeyboard == value)
            {
                return;
            }

            this.isNumericKeyboard = value;
            RaisePropertyChanged();
        }
    }

    public int MaxCharacterNumber
    {
        get => maxCharacterNumber;

        set
        {
            if (maxCharacterNumber == value)
            {
                return;
            }

            this.maxCharacterNumber = value;
            RaisePropertyChanged();
        }
    }

    public string Placeholder
    {
        get => placeholder;

        set
        {
            if (string.Equals(placeholder, value, StringComparison.Ordinal))
            {
                return;
            }

            this.placeholder = value;
            RaisePropertyChanged();
        }
    }
}

/// <summary>
/// One tappable row of the city list used off Android; the controller gives each row an ItemTapped
/// command bound to its handler and flips IsSelected to show the current choice.
/// </summary>
public class IosItem : BaseModel
{
    private bool isSelected;
    private string value;
    private string codeName;
    private ICommand itemTapped;

    public bool IsSelected
    {
        get => isSelected;

        set
        {
            if (isSelected == value)
            {
                return;
            }

            this.isSelected = value;
            RaisePropertyChanged();
        }
    }

    public string Value
    {
        get => value;

        set
        {
            if (string.Equals(this.value, value, StringComparison.Ordinal))
            {
                return;
            }

            this.value = value;
            RaisePropertyChanged();
        }
    }

    public string CodeName
    {
        get => codeName;

        set
        {
            if (string.Equals(codeName, value, StringComparison.Ordinal))
            {
                return;
            }

            this.codeName = value;
            RaisePropertyChanged();
        }
    }

    public ICommand ItemTapped
    {
        get => itemTapped;

        set
        {
            if (Equals(itemTapped, value))
            {
                return;
            }

            this.itemTapped = value;
            RaisePropertyChanged();
        }
    }
}

/// <summary>
/// Backs the pick-one screen, where the controller keeps Items and IosItems index-aligned, so a
/// position in one names the same entry in the other.
/// </summary>
public class UserInfoSelectChangeModel : BaseModel
{
    private ThreadSafeObservableCollection<string> items = new ThreadSafeObservableCollection<string>();
    /// <summary>
    /// Unlike items, this list starts null and exists only once a collection is assigned.
    /// </summary>
    private ObservableCollection<IosItem> iosItems;
    /// <summary>
    /// True while the last, "other" entry is selected, in which case the saved city comes from
    /// Other rather than Items.
    /// </summary>
    private bool isSelectOther;
    private string other;
    private string title;
    /// <summary>
    /// Null means nothing has been chosen; the controller sets 0 for the placeholder, the last
    /// index for "other", and a city's own index otherwise.
    /// </summary>
    private int? selectedIndex;

    public ThreadSafeObservableCollection<string> Items
    {
        get => items;

        set
        {
            if (Equals(Items, value))
            {
                return;
            }

            this.items = value;
            RaisePropertyChanged();
        }
    }

    public ObservableCollection<IosItem> IosItems
    {
        get => iosItems;

        set
        {
            if (Equals(IosItems, value))
            {
                return;
            }

            this.iosItems = value;
            RaisePropertyChanged();
        }
    }

    public bool IsSelectOther
    {
        get
        {
            return isSelectOther;
        }

        set
        {
            if (isSelectOther == value)
            {
                return;
            }

            this.isSelectOther = value;
            RaisePropertyChanged();
        }
    }

    public string Other
    {
        get
        {
            return other;
        }

        set
        {
            if (string.Equals(other, value, StringComparison.Ordinal))
            {
                return;
            }

            this.other = value;
            RaisePropertyChanged();
        }
    }

    public string Title
    {
        get
        {
            return title;
        }

        set
        {
            if (string.Equals(title, value, StringComparison.Ordinal))
            {
                return;
            }

            this.title = value;
            RaisePropertyChanged();
        }
    }

    public int? SelectedIndex
    {
        get => selectedIndex;

        set
        {
            // Nullable equality makes null-to-null a no-op but null-to-0 a change.
            if (SelectedIndex == value)
            {
                return;
            }

            if (selectedIndex != value)
            {
                this.selectedIndex = value;
            }

            this.selectedIndex = value;
            RaisePropertyChanged();
        }
    }

    /// <summary>
    /// Always true, so this model never disables saving, whatever the selection.
    /// </summary>
    public bool IsSaveEnabled => true;
}

/// <summary>
/// State for editing the user's name as two separate fields plus the screen title.
/// </summary>
public class UserNameChangeModel : BaseModel
{
    private string title;
    private string firstName;
    private string lastName;

    public string Title
    {
        get
        {
            return title;
        }

        set
        {
            if (string.Equals(title, value, StringComparison.Ordinal))
            {
                return;
            }

            this.title = value;
            RaisePropertyChanged();
        }
    }

    public string FirstName
    {
        get
        {
            return firstName;
        }

        set
        {
            if (string.Equals(firstName, value, StringComparison.Ordinal))
            {
                return;
            }

            this.firstName = value;
            RaisePropertyChanged();
        }
    }

    public string LastName
    {
        get
        {
            return lastName;
        }

        set
        {
            if (string.Equals(lastName, value, StringComparison.Ordinal))
            {
                return;
            }

            this.lastName = value;
            RaisePropertyChanged();
        }
    }
}
