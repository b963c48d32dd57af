/*
 * Extends the settings row with state for a row that lists the user's products. It adds visibility
 * flags for restore, change-plan and manage-subscription actions, a command for each, and a
 * ThreadSafeObservableCollection of UserProductOnSettingsModel entries. Its setters follow the
 * base pattern of skipping unchanged values and otherwise calling RaisePropertyChanged with the
 * property's name. Every base property and default, including the text colours, still applies.
 * Each list entry pairs a name and short description with a ProductModel and a command.
 */
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.XF.Infrastructure;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    public class UserProductsCellModel : SettingsCellModel
    {
        /// <summary>
        /// All three action flags start false and read false until a caller sets them.
        /// </summary>
        private bool isRestoreButtonVisible;
        private bool isChangePlanVisible;
        private bool isManageSubscriptionVisible;
        private ICommand changePlanCommand;
        private ICommand manageSubscriptionCommand;
        private ICommand restoreCommand;
        /// <summary>
        /// Starts null; nothing here creates the collection, so one must be assigned before items
        /// can be added through this property.
        /// </summary>
        private ThreadSafeObservableCollection<UserProductOnSettingsModel> userProducts;

        public bool IsRestoreButtonVisible
        {
            get => isRestoreButtonVisible;
            set
            {
                if (isRestoreButtonVisible == value)
                {
                    return;
                }
                isRestoreButtonVisible = value;
                RaisePropertyChanged(nameof(IsRestoreButtonVisible));
            }
        }

        public bool IsChangePlanVisible
        {
            get => isChangePlanVisible;
            set
            {
                if (isChangePlanVisible == value)
                {
                    return;
                }
                isChangePlanVisible = value;
                RaisePropertyChanged(nameof(IsChangePlanVisible));
            }
        }

        public bool IsManageSubscriptionVisible
        {
            get => isManageSubscriptionVisible;
            set
            {
                if (isManageSubscriptionVisible == value)
                {
                    return;
                }
                isManageSubscriptionVisible = value;
                RaisePropertyChanged(nameof(IsManageSubscriptionVisible));
            }
        }

        public ICommand ChangePlanCommand
        {
            get => changePlanCommand;
            set
            {
                if (Equals(changePlanCommand, value))
                {
                    return;
                }
                changePlanCommand = value;
                RaisePropertyChanged(nameof(ChangePlanCommand));
            }
        }

        public ICommand ManageSubscriptionCommand
        {
            get => manageSubscriptionCommand;
            set
            {
                if (Equals(manageSubscriptionCommand, value))
                {
                    return;
                }
                manageSubscriptionCommand = value;
                RaisePropertyChanged(nameof(ManageSubscriptionCommand));
            }
        }

        public ICommand RestoreCommand
        {
            get => restoreCommand;
            set
            {
                if (Equals(restoreCommand, value))
                {
                    return;
                }
                restoreCommand = value;
                RaisePropertyChanged(nameof(RestoreCommand));
            }
        }

        public ThreadSafeObservableCollection<UserProductOnSettingsModel> UserProducts
        {
            get => userProducts;
            set
            {
                // Equals on the collection decides, so assigning the same instance again does
                // nothing; changes to its items go through the collection itself.
                if (Equals(userProducts, value))
                {
                    return;
                }
                userProducts = value;
                RaisePropertyChanged(nameof(UserProducts));
            }
        }

        /// <summary>
        /// Passes the row name to the base constructor, whose field initializers also trigger the
        /// shared text-colour lookups on first use.
        /// </summary>
        public UserProductsCellModel(SettingsCellName settingsCellName) : base(settingsCellName)
        {
        }
    }

    /// <summary>
    /// A plain data holder: its auto-properties raise no change notification, so edits made after
    /// an entry is placed in UserProducts are not announced.
    /// </summary>
    public class UserProductOnSettingsModel
    {
        public string Name { get; set; }

        public string ShortDescription { get; set; }

        public ProductModel ProductModel { get; set; }

        public ICommand Command { get; set; }
    }
}
