/*
 * Drives a screen where the signed-in user picks a city from a list or types another one, then
 * saves it as a profile attribute. The constructor builds two index-aligned lists in the model:
 * plain strings read on Android, and tappable IosItem rows read on other platforms, with a
 * placeholder first and an "other" entry last. The first appearance marks the entry matching the
 * stored profile value. The save command reads the choice back, sends it to the user API, reloads
 * the profile and broadcasts a settings-update message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Beltetec.Portable.Services;
using Beltetec.XF.Models;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;

namespace Beltetec.XF.Controllers;

public class UserCityChangeController : BaseController<UserInfoSelectChangeModel>, IAppearingAsync
{
    private readonly IStringsService stringsService;
    private readonly IKeyboardService keyboardService;
    private readonly IBelberelUserApiService belberelUserApiService;
    private readonly IUserManager userManager;
    private readonly INavigationService navigationService;
    /// <summary>
    /// Read once from application resources; when true the screen stays open after a save instead
    /// of clearing its list and navigating back.
    /// </summary>
    private readonly bool isMasterDetailSettingsPageEnabled;

    /// <summary>
    /// Callbacks the view assigns so the controller can show or hide the free-text "other" field
    /// and scroll to it; both are invoked null-safely, so an unassigned callback is skipped.
    /// </summary>
    private Action<bool> selectOtherAction;
    private Action scrollToOther;

    /// <summary>
    /// Set for the duration of a save, so repeated taps on the save command while a request is in
    /// flight return at once.
    /// </summary>
    private bool isSavingData;
    private ICommand saveChangesCommand;
    private ICommand doneCommand;

    public UserCityChangeController(
        IStringsService stringsService,
        IKeyboardService keyboardService,
        IBelberelUserApiService belberelUserApiService,
        IUserManager userManager,
        INavigationService navigationService,
        IBeltetecCityStore cityStore)
    {
        this.stringsService = stringsService;
        this.keyboardService = keyboardService;
        this.belberelUserApiService = belberelUserApiService;
        this.userManager = userManager;
        this.navigationService = navigationService;

        isMasterDetailSettingsPageEnabled = Application.Current.Resources.TryGetResource<bool>("IsMasterDetailSettingsPageEnabled");

        SetCommands();

        Model.Title = this.stringsService.Format("sdk.changeUserCity");

        // Only the lists are built here; marking the stored city waits for OnAppearingAsync, after
        // the view has had the chance to assign the callbacks PrepareViewAfterDataLoaded invokes.
        LoadData(cityStore);
    }

    public Action<bool> SelectOtherAction
    {
        get => selectOtherAction;
        set
        {
            if (Equals(SelectOtherAction, value))
            {
                return;
            }

            this.selectOtherAction = value;
            OnPropertyChanged();
        }
    }

    public Action ScrollToOther
    {
        get => scrollToOther;
        set
        {
            if (Equals(scrollToOther, value))
            {
                return;
            }

            this.scrollToOther = value;
            OnPropertyChanged();
        }
    }

    public ICommand SaveChangesCommand
    {
        get => saveChangesCommand;
        private set
        {
            if (Equals(saveChangesCommand, value))
            {
                return;
            }

            this.saveChangesCommand = value;
            OnPropertyChanged();
        }
    }

    public ICommand DoneCommand
    {
        get => doneCommand;
        private set
        {
            if (Equals(doneCommand, value))
            {
                return;
            }

            this.doneCommand = value;
            OnPropertyChanged();
        }
    }

    private string OtherName => stringsService.Format("sdk.otherCity");

    private string DefaultField => stringsService.Format("sdk.select");

    /// <summary>
    /// The "other" entry is always last: with cities A and B the list is [placeholder, A, B,
    /// other], so only index 3 returns true.
    /// </summary>
    public bool IsSelectedOther(int index) => Model.Items.Count - 1 == index;

    public async Task OnAppearingAsync()
    {
        // The selection step runs only on the first appearance; later appearances leave the user's
        // current choice untouched.
        if (IsLoaded)
        {
            return;
        }

        PrepareViewAfterDataLoaded();
        IsLoaded = true;
    }
    
    /// <summary>
    /// Keeps a single selected row by clearing the previous flag before setting the tapped one,
    /// then mirrors the position into SelectedIndex and tells the view whether the "other" field
    /// should show.
    /// </summary>
    private void ItemTapped(IosItem item)
    {
        var currentlyItem = Model.IosItems.FirstOrDefault(x => x.IsSelected);

        if (currentlyItem != null)
        {
            currentlyItem.IsSelected = false;
        }

        item.IsSelected = true;
        Model.SelectedIndex = Model.IosItems.IndexOf(item);
        Model.IsSelectOther = IsSelectedOther(Model.SelectedIndex.Value);
        SelectOtherAction?.Invoke(Model.IsSelectOther);

        if (Model.IsSelectOther)
        {
            ScrollToOther?.Invoke();
        }
    }

    protected override void SetCommands()
    {
        base.SetCommands();

        SaveChangesCommand = new Command(async () => { await SaveChangesActionAsync(); });
        DoneCommand = new Command(() =>
        {
            keyboardService.HideKeyboard();
        });
    }

    private void LoadData(IBeltetecCityStore cityStore)
    {
        if (cityStore.BeltetecCities != null)
        {
            Model.Items = new ThreadSafeObservableCollection<string>(cityStore.BeltetecCities.Cities);
            Model.Items.Add(OtherName);
            // The placeholder is inserted at index 0 after "other" is appended, which shifts every
            // city up by one; IosItems is then built from this final list, so positions in both
            // lists match.
            Model.Items.Insert(0, DefaultField);

            var iosItems = Model.Items.Select(x => new IosItem
            {
                Value = x,
                ItemTapped = new Command<IosItem>(ItemTapped)
            });

            Model.IosItems = new ();

            foreach (var iosItem in iosItems)
            {
                Model.IosItems.Add(iosItem);
            }
        }
        else
        {
            Model.Items = new ThreadSafeObservableCollection<string>();
            Model.IosItems = new ();
        }
    }

    private void PrepareViewAfterDataLoaded()
    {
        SelectOtherAction?.Invoke(false);

        // A missing, non-string or empty attribute falls through to the placeholder at index 0,
        // which is selected only when the list is loaded.
        if (userManager.UserProfile.Attributes.TryGetValue("User_City", out var city))
        {
            if (city is string cityString && !string.IsNullOrEmpty(city.ToString()))
            {
                // IndexOf uses ordinal string equality, so a stored value differing in case or
                // spacing from a list entry is treated as an "other" city.
                var index = Model.Items.IndexOf(cityString);

                if (index != -1)
                {
                    Model.SelectedIndex = index;
                    Model.IosItems[index].IsSelected = true;
                }
                else if (Model.IosItems.Count > 0)
                {
                    // An unknown non-empty value selects the last row and fills the free-text
                    // field: stored "Xyz" against [placeholder, A, B, other] selects index 3 with
                    // Other set to "Xyz".
                    var lastIndex = Model.Items.Count - 1;
                    Model.SelectedIndex = lastIndex;
                    Model.IosItems[lastIndex].IsSelected = true;
                    Model.Other = cityString;
                    SelectOtherAction?.Invoke(true);
                }

                return;
            }
        }

        if (Model.IosItems.Count > 0)
        {
            Model.SelectedIndex = 0;
            Model.IosItems[0].IsSelected = true;
        }
    }

    private async Task SaveChangesActionAsync()
    {
        if (isSavingData)
        {
            return;
        }

        isSavingData = true;
        try
        {
        keyboardService.HideKeyboard();

        int? parsedIndex = null;

        // Android reads SelectedIndex directly; other platforms derive the index from the flagged
        // IosItem and leave it null when no row is flagged, which skips the save entirely.
        if (Device.RuntimePlatform == "Android")
        {
            parsedIndex = Model.SelectedIndex;
        }
        else
        {
            var selectedOption = Model.IosItems.FirstOrDefault(x => x.IsSelected);
            if (selectedOption != null)
            {
                parsedIndex = Model.IosItems.IndexOf(selectedOption);
            }
        }

        if (parsedIndex != null)
        {
            var city = IsSelectedOther(parsedIndex.Value) ? Model.Other : Model.Items[parsedIndex.Value];

            // Index 0 is the placeholder, so choosing it saves an empty string and clears the
            // stored city; the null-conditional Trim covers an "other" choice whose text was never
            // entered.
            if (parsedIndex == 0)
            {
                city = string.Empty;
            }

            await SendChanges("User_City", city?.Trim()).ConfigureAwait(false);

            // The profile is reloaded before the message is sent, so the user manager already
            // holds the new attribute when listeners react.
            await userManager.GetUserProfileAsync().ConfigureAwait(false);
            MessagingCenter.Instance.Send(this, "BeltetecUpdateAdditionalSetting");

            if (!isMasterDetailSettingsPageEnabled)
            {
                Model.Items.Clear();
                await navigationService.GoBackAsync();
            }
        }

        }
        catch (Exception)
        {
            // The save can be tried again by the user.
        }
        finally
        {
            isSavingData = false;
        }
    }

    /// <summary>
    /// Wraps one attribute name and value in the API's attribute dictionary; any exception from the
    /// call propagates to SaveChangesActionAsync.
    /// </summary>
    private async Task SendChanges(string attribute, string value)
    {
        await belberelUserApiService.SetUserAttributesAsync(new VellaTix.Sdk.Abstractions.Contracts.Messages.SetUserAttributesArgs()
        {
            Attributes = new Dictionary<string, object>()
            {
                { attribute, value },
            }
        });
    }
}
