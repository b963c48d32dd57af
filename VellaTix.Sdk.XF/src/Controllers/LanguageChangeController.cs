/*
 * Backs a modal language picker. The constructor builds a preference key for the app, fills
 * Model.LanguagesList from the stored preference and the configured languages, and then creates
 * the commands. The list starts with an automatic entry whose codename is null, followed by one
 * entry for each configured language, with Index equal to the position in the list. IosTapCommand
 * moves the single selection to a tapped index, and PositiveButtonCommand compares the selection
 * with the language in use and asks for confirmation before calling ChangeAppLanguageAsync. The
 * negative command, a cancelled alert and an unchanged explicit choice each close the modal.
 */
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controllers
{
    public class LanguageChangeController : BaseController<LanguageChangeModel>
    {
        private readonly IAlertService alertService;
        private readonly AppSettings appSettings;
        private readonly ILocalizationService localizationService;
        private readonly INavigationService navigationService;
        private readonly ISettingsManager settingsManager;
        private readonly IStringsService stringsService;
        /// <summary>
        /// Combines the app name and the API host, so app A with host H gives
        /// "A-H-selectedCultureInfoLanguage"; FillData reads the stored choice under this key.
        /// </summary>
        private readonly string languageKey;

        private ICommand iosTapCommand;
        private ICommand negativeButtonCommand;
        private ICommand positiveButtonCommand;
        private bool isPositiveButtonEnabled = true;
        /// <summary>
        /// Both values are captured once in FillData, so PositiveButtonActionAsync compares against
        /// the state at the moment the picker was built.
        /// </summary>
        private string currentLanguageCodename;
        private bool isLanguageAutomatic;

        public LanguageChangeController(
            IAlertService alertService,
            AppSettings appSettings,
            ILocalizationService localizationService,
            INavigationService navigationService,
            ISettingsManager settingsManager,
            IStringsService stringsService)
        {
            this.alertService = alertService;
            this.appSettings = appSettings;
            this.localizationService = localizationService;
            this.navigationService = navigationService;
            this.settingsManager = settingsManager;
            this.stringsService = stringsService;

            languageKey = $"{this.appSettings.AppName}-{this.appSettings.ApiHost}-selectedCultureInfoLanguage";

            FillData();
            SetCommands();
        }

        #region Properties

        public ICommand IosTapCommand
        {
            get => iosTapCommand;
            private set
            {
                // Skips the assignment and the change notification when the same command instance
                // is set again.
                if (Equals(iosTapCommand, value))
                {
                    return;
                }

                iosTapCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand NegativeButtonCommand
        {
            get => negativeButtonCommand;
            private set
            {
                if (Equals(negativeButtonCommand, value))
                {
                    return;
                }

                negativeButtonCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand PositiveButtonCommand
        {
            get => positiveButtonCommand;
            private set
            {
                if (Equals(positiveButtonCommand, value))
                {
                    return;
                }

                positiveButtonCommand = value;
                OnPropertyChanged();
            }
        }

        public bool IsPositiveButtonEnabled
        {
            get => isPositiveButtonEnabled;
            set
            {
                if (isPositiveButtonEnabled == value)
                {
                    return;
                }

                isPositiveButtonEnabled = value;
                OnPropertyChanged();
            }
        }

        #endregion Properties

        #region Methods

        protected override void SetCommands()
        {
            // Command<int> passes the tapped item's index, and IosTapAction matches it against
            // LanguageChangeItem.Index.
            IosTapCommand = new Command<int>(IosTapAction);

            NegativeButtonCommand = new Command(async () =>
            {
                await navigationService.NavigationModals.CloseModalAsync();
            });

            // Passed as a method group; because it is async void, it fits the Action parameter of
            // Command.
            PositiveButtonCommand = new Command(PositiveButtonActionAsync);
        }

        private void FillData()
        {
            // An empty stored value means no explicit choice has been saved, which sets automatic
            // mode below.
            string languageCodename = Preferences.Get(languageKey, string.Empty);

            Model.TalladexLanguageConfiguration = settingsManager.GetSetting<VellaTixLanguageConfiguration>("VellaTix.General.Languages");
            Model.LanguagesList = new ThreadSafeObservableCollection<LanguageChangeItem>();

            // Fills the current language codename (the one that is currently being used by the application) 
            // to make comparisons against it in the future and setting the 'isLanguageAutomatic' property
            // (means that the application will use the device default language settings)
            currentLanguageCodename = localizationService.GetApplicationLanguage();
            isLanguageAutomatic = string.IsNullOrEmpty(languageCodename);

            // Sets the default list item and adjust the 'IsSelected' property by comparing the current language codename
            Model.LanguagesList.Add(
                new LanguageChangeItem
                {
                    Index = 0,
                    Name = stringsService.Format("sdk.autoLanguage"),
                    Codename = null,
                    IsSelected = isLanguageAutomatic
                });

            // Fills the languages list with the api languages sets inside the other screen items and 
            // adjust the 'IsSelected' property by comparing the current language codename
            foreach (VellaTixLanguageConfigurationEntry configuration in Model.TalladexLanguageConfiguration.Languages)
            {
                // Index is read from the list count before the item is added, so the automatic
                // entry has Index 0 and the configured languages get 1, 2 and so on in
                // configuration order.
                Model.LanguagesList.Add(
                    new LanguageChangeItem
                    {
                        Index = Model.LanguagesList.Count(),
                        Name = configuration.DisplayName,
                        Codename = configuration.LanguageCodename,
                        IsSelected =
                            !isLanguageAutomatic &&
                            configuration.LanguageCodename == currentLanguageCodename
                    });
            }
        }

        private void IosTapAction(int index)
        {
            // Tapping an unknown index or the item that is already selected does nothing.
            LanguageChangeItem changeItem = Model.LanguagesList.FirstOrDefault(q => q.Index == index);

            if (changeItem == null || changeItem.IsSelected)
            {
                return;
            }

            // Clears the previous selection before setting the new one, so only one item stays
            // selected.
            LanguageChangeItem oldChangeItem = Model.LanguagesList.FirstOrDefault(w => w.IsSelected);

            if (oldChangeItem != null)
            {
                oldChangeItem.IsSelected = false;
            }

            changeItem.IsSelected = true;
        }

        /// <summary>
        /// Handles the positive button (confirm button) action by comparing the selected item against the current language codename.
        /// If the language differs, or the automatic language is in use, a confirmation alert is displayed before changing the application language.
        /// </summary>
        private async void PositiveButtonActionAsync()
        {
            LanguageChangeItem selectedItem = Model.LanguagesList.FirstOrDefault(w => w.IsSelected);

            if (selectedItem == null)
            {
                return;
            }

            // The automatic entry has a null Codename, so it equals the current language only when
            // GetApplicationLanguage returned null.
            bool isLanguageEqual = selectedItem.Codename == currentLanguageCodename;

            // Confirmation is asked when the choice differs, or when it matches while automatic
            // mode is on. With automatic mode and current "en", picking "en" still prompts; with
            // "en" chosen explicitly, picking "en" just closes the modal.
            if ((isLanguageAutomatic && isLanguageEqual) || !isLanguageEqual)
            {
                if (await ShowConfirmationAlert())
                {
                    // After a confirmed change, this method does not close the modal itself.
                    await localizationService.ChangeAppLanguageAsync(selectedItem.Codename);
                }
                else
                {
                    await navigationService.NavigationModals.CloseModalAsync();
                }
            }
            else
            {
                await navigationService.NavigationModals.CloseModalAsync();
            }
        }

        private async Task<bool> ShowConfirmationAlert()
        {
            // The localized OK and cancel labels come from stringsService, the app name is the
            // title, and the returned bool selects the branch in PositiveButtonActionAsync.
            return await alertService.DisplayAlertAsync(
                appSettings.AppName,
                stringsService.Format("sdk.changeLanguageMessage"),
                stringsService.Format("sdk.ok"),
                stringsService.Format("sdk.cancel"));
        }

        #endregion Methods
    }
}
