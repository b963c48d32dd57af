/*
 * Picks the Xamarin.Forms cell template for each settings row, per platform, in two lookups. A
 * SettingsCellName is first mapped to a template name through the Android map or the iOS map. That
 * name is then mapped to a DataTemplate through DataTemplates. The shared string names link the
 * two steps, so a map entry only works when its string matches a DataTemplates key exactly.
 * Nothing here chooses between the two maps; they are only reached through the members that
 * SettingsCellTemplateSelector declares and this class overrides.
 */
using System.Collections.Generic;
using VellaTix.Sdk.XF.Infrastructure;
using VellaTix.Sdk.XF.Tiles;
using VellaTix.Sdk.XF.Tiles.ViewCells;
using Xamarin.Forms;

namespace Beltetec.XF.Tiles.ViewCells
{
    /// <summary>
    /// Overrides only the three lookup tables of SettingsCellTemplateSelector and declares no
    /// fields or methods, so any selection logic it relies on lives in the base type.
    /// </summary>
    public class BeltetecSettingsCellTemplateSelector : SettingsCellTemplateSelector
    {
        /// <summary>
        /// Android lookup from cell name to template name. Because the property is
        /// expression-bodied, each read builds a new dictionary. The collection initializer calls
        /// Add, so a repeated SettingsCellName key would throw ArgumentException on that read
        /// instead of replacing the earlier entry. The map holds 29 entries, one more than the iOS
        /// map, because Captions_UpdatePassword_Help appears only here. Several names resolve
        /// differently by platform. For example, Captions_UpdatePassword_Button gives
        /// "SettingsButtonCell" here but "SettingsOneLineTextCell" on iOS, and Captions_Restore is
        /// the only key that gives "SettingsTwoLineTextCellTmp".
        /// </summary>
        protected override Dictionary<SettingsCellName, string> AndroidTemplatesMap
            => new Dictionary<SettingsCellName, string>
            {
                { SettingsCellName.Captions_UpdatePassword_Help, "SettingsTwoLineTextCell" },
                { SettingsCellName.Cpation_UpdatePassword_Head, "SettingsHeaderAndroidCell" },
                { SettingsCellName.Captions_UpdatePassword_Help_TextHelp, "SettingsTwoLineTextCell" },
                { SettingsCellName.Captions_UpdatePassword_Button, "SettingsButtonCell" },
                { SettingsCellName.Captions_AuthPage_NewPassword, "SettingsOneLineTextCell" },
                { SettingsCellName.Captions_CashrgerySettings_Button, "SettingsButtonCell" },
                { SettingsCellName.Captions_RegisterPage_Login, "SettingsOneLineTextCell" },
                { SettingsCellName.Captions_MaterialsPage_Button, "SettingsOneLineTextCell" },
                { SettingsCellName.Captions_AuthPage_Password, "SettingsOneLineTextCell" },
                { SettingsCellName.Captions_AppUpdate_Text, "SettingsTwoLineTextCell" },
                { SettingsCellName.Captions_AppUpdate_Text_TextHelp, "SettingsTwoLineTextCell" },
                { SettingsCellName.Captions_CashrgerySettings_Head, "SettingsHeaderAndroidCell" },
                { SettingsCellName.Captions_PackageConnection, "SettingsPackageCell" },
                { SettingsCellName.Captions_OrganizationSelectionPage_UpdateSettings, "SettingsHeaderAndroidCell" },
                { SettingsCellName.Captions_OrganizationSelectionPage_IsFiltering, "SettingsSwitchCell" },
                { SettingsCellName.Captions_ConnectDB_Text, "SettingsTwoLineTextCell" },
                { SettingsCellName.Captions_ConnectDB_Text_TextHelp, "SettingsTwoLineTextCell" },
                { SettingsCellName.Captions_Restore, "SettingsTwoLineTextCellTmp" },
                { SettingsCellName.ScannerSettings_Cpation_Head, "SettingsHeaderAndroidCell" },
                { SettingsCellName.Captions_AppInfo_VersionApp_Text, "SettingsOneLineTextCell" },
                { SettingsCellName.Captions_UserProfile_UserName, "SettingsHeaderAndroidCell" },
                { SettingsCellName.Captions_AppUpdate_Text_InstalledVersion, "SettingsTwoLineTextCell" },
                { SettingsCellName.Captions_AppUpdate_Text_AvaliableVersion, "SettingsOneLineTextCell" },
                { SettingsCellName.Captions_ExresPageHelper_Text, "SettingsTwoLineTextCell" },
                { SettingsCellName.Captions_ExresPageHelper_Text_1, "SettingsTwoLineTextCell" },
                { SettingsCellName.OpenSourceSoftwarePage_LicenseName, "SettingsTwoLineTextCell" },
                { SettingsCellName.OpenSourceSoftwarePage_LicenseVersion, "SettingsTwoLineTextCell" },
                { SettingsCellName.OpenSourceSoftwarePage_LicenseDescription, "SettingsTwoLineTextCell" },
                { SettingsCellName.OpenSourceSoftwarePage_LicenseType, "SettingsTwoLineTextCell" }
            };

        /// <summary>
        /// iOS counterpart of the Android map, with the same keys except
        /// Captions_UpdatePassword_Help. Headers go to "SettingsHeaderIosCell", which DataTemplates
        /// binds to BeltetecSettingsHeaderIosCell. Many text rows go to
        /// "SettingsTwoTextsInLineCell", a name the Android map never uses. Trace: Captions_Restore
        /// gives "SettingsTwoTextsInLineCell", and DataTemplates turns that into a template for
        /// SettingsTwoTextsInLineCell. This map never produces "SettingsButtonCell",
        /// "SettingsHeaderAndroidCell" or "SettingsTwoLineTextCellTmp". Like the Android map, it is
        /// rebuilt on every read and throws on a duplicate key.
        /// </summary>
        protected override Dictionary<SettingsCellName, string> IOSTemplatesMap
            => new Dictionary<SettingsCellName, string>
            {
                { SettingsCellName.Cpation_UpdatePassword_Head, "SettingsHeaderIosCell" },
                { SettingsCellName.Captions_UpdatePassword_Help_TextHelp, "SettingsTwoTextsInLineCell" },
                { SettingsCellName.Captions_UpdatePassword_Button, "SettingsOneLineTextCell" },
                { SettingsCellName.Captions_AuthPage_NewPassword, "SettingsOneLineTextCell" },
                { SettingsCellName.Captions_CashrgerySettings_Button, "SettingsOneLineTextCell" },
                { SettingsCellName.Captions_RegisterPage_Login, "SettingsTwoTextsInLineCell" },
                { SettingsCellName.Captions_MaterialsPage_Button, "SettingsOneLineTextCell" },
                { SettingsCellName.Captions_AuthPage_Password, "SettingsTwoTextsInLineCell" },
                { SettingsCellName.Captions_AppUpdate_Text, "SettingsTwoTextsInLineCell" },
                { SettingsCellName.Captions_AppUpdate_Text_TextHelp, "SettingsTwoTextsInLineCell" },
                { SettingsCellName.Captions_CashrgerySettings_Head, "SettingsHeaderIosCell" },
                { SettingsCellName.Captions_PackageConnection, "SettingsPackageCell" },
                { SettingsCellName.Captions_OrganizationSelectionPage_UpdateSettings, "SettingsHeaderIosCell" },
                { SettingsCellName.Captions_OrganizationSelectionPage_IsFiltering, "SettingsSwitchCell" },
                { SettingsCellName.Captions_ConnectDB_Text, "SettingsTwoTextsInLineCell" },
                { SettingsCellName.Captions_ConnectDB_Text_TextHelp, "SettingsTwoTextsInLineCell" },
                { SettingsCellName.Captions_Restore, "SettingsTwoTextsInLineCell" },
                { SettingsCellName.ScannerSettings_Cpation_Head, "SettingsHeaderIosCell" },
                { SettingsCellName.Captions_AppInfo_VersionApp_Text, "SettingsTwoTextsInLineCell" },
                { SettingsCellName.Captions_UserProfile_UserName, "SettingsHeaderIosCell" },
                { SettingsCellName.Captions_AppUpdate_Text_InstalledVersion, "SettingsTwoTextsInLineCell" },
                { SettingsCellName.Captions_AppUpdate_Text_AvaliableVersion, "SettingsTwoTextsInLineCell" },
                { SettingsCellName.Captions_ExresPageHelper_Text, "SettingsTwoTextsInLineCell" },
                { SettingsCellName.Captions_ExresPageHelper_Text_1, "SettingsTwoLineTextCell" },
                { SettingsCellName.OpenSourceSoftwarePage_LicenseName, "SettingsTwoLineTextCell" },
                { SettingsCellName.OpenSourceSoftwarePage_LicenseVersion, "SettingsTwoLineTextCell" },
                { SettingsCellName.OpenSourceSoftwarePage_LicenseDescription, "SettingsTwoLineTextCell" },
                { SettingsCellName.OpenSourceSoftwarePage_LicenseType, "SettingsTwoLineTextCell" }
            };

        /// <summary>
        /// Every template name in either platform map must be a key here, or that cell name
        /// resolves to no template. The "SettingsHeaderIosCell" key is bound to
        /// BeltetecSettingsHeaderIosCell, so iOS headers use the custom cell while the name stays
        /// the same.
        /// </summary>
        protected override IDictionary<string, DataTemplate> DataTemplates =>
            new Dictionary<string, DataTemplate>
            {
                { "SettingsButtonCell", new DataTemplate(typeof(SettingsButtonCell)) },
                { "SettingsHeaderAndroidCell", new DataTemplate(typeof(SettingsHeaderAndroidCell)) },
                { "SettingsHeaderIosCell", new DataTemplate(typeof(BeltetecSettingsHeaderIosCell)) },
                { "SettingsOneLineTextCell", new DataTemplate(typeof(SettingsOneLineTextCell)) }, 
                { "SettingsPackageCell", new DataTemplate(typeof(SettingsPackageCell)) },
                { "SettingsSwitchCell", new DataTemplate(typeof(SettingsSwitchCell)) },
                { "SettingsTwoLineTextCell", new DataTemplate(typeof(SettingsTwoLineTextCell)) },
                { "SettingsTwoLineTextCellTmp", new DataTemplate(typeof(SettingsTwoLineTextCellTmp))},
                { "SettingsTwoTextsInLineCell", new DataTemplate(typeof(SettingsTwoTextsInLineCell)) }
            };
    }
}
