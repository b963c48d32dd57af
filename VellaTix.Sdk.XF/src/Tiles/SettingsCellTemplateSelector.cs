/*
 * Picks the Xamarin.Forms cell template for each settings row. A SettingsCellModel's
 * SettingsCellName is looked up in the Android map when running on Android, or in the iOS map on
 * every other platform. That lookup gives a cell type name, which is then looked up in
 * DataTemplates. The three tables are virtual properties rebuilt on every access, so subclasses
 * can override them and no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using VellaTix.Sdk.XF.Tiles.Models;
using VellaTix.Sdk.XF.Infrastructure;
using VellaTix.Sdk.XF.Tiles.ViewCells;
using VellaTix.Sdk.XF.Definitions;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles
{
    public class SettingsCellTemplateSelector : DataTemplateSelector, IDataTemplateSelectorManager
    {
        /// <summary>
        /// Maps each settings row to the name of its Android cell type. Every value must be a key
        /// of DataTemplates, and a SettingsCellName missing here makes OnSelectKeyedTemplate throw
        /// KeyNotFoundException on Android. Several rows share one cell type; for example, UserName
        /// and Country both use SettingsTwoLineTextCell.
        /// </summary>
        protected virtual Dictionary<SettingsCellName, string> AndroidTemplatesMap =>
            new Dictionary<SettingsCellName, string>
            {
                [SettingsCellName.UsePromoCode] = nameof(SettingsTwoLineTextCell),
                [SettingsCellName.AccountHeader] = nameof(SettingsHeaderAndroidCell),
                [SettingsCellName.UserName] = nameof(SettingsTwoLineTextCell),
                [SettingsCellName.RateThisApp] = nameof(SettingsOneLineTextCell),
                [SettingsCellName.TelephoneNumber] = nameof(SettingsTwoLineTextCell),
                [SettingsCellName.LogoutButton] = nameof(SettingsButtonCell),
                [SettingsCellName.LogoutAllDevices] = nameof(SettingsOneLineTextCell),
                [SettingsCellName.ChangePin] = nameof(SettingsOneLineTextCell),
                [SettingsCellName.AtvLoginPin] = nameof(SettingsOneLineTextCell),
                [SettingsCellName.ChangePassword] = nameof(SettingsOneLineTextCell),
                [SettingsCellName.Devices] = nameof(SettingsTwoLineTextCell),
                [SettingsCellName.Country] = nameof(SettingsTwoLineTextCell),
                [SettingsCellName.PackagesHeader] = nameof(SettingsHeaderAndroidCell),
                [SettingsCellName.ProductsSection] = nameof(SettingsDroidProductsSectionCell),
                [SettingsCellName.RestrictionHeader] = nameof(SettingsHeaderAndroidCell),
                [SettingsCellName.ParentalControl] = nameof(SettingsSwitchCell),
                [SettingsCellName.AgeLimit] = nameof(SettingsTwoLineTextCell),
                [SettingsCellName.PlaybackLimit] = nameof(SettingsTwoLineTextCell),
                [SettingsCellName.LockedChannels] = nameof(SettingsTwoLineTextCellTmp),
                [SettingsCellName.AgreementsHeader] = nameof(SettingsHeaderAndroidCell),
                [SettingsCellName.Agreements] = nameof(SettingsOneLineTextCell),
                [SettingsCellName.HelpHeader] = nameof(SettingsHeaderAndroidCell),
                [SettingsCellName.ReadMoreTwoLines] = nameof(SettingsTwoLineTextCell),
                [SettingsCellName.ReadMoreOneLine] = nameof(SettingsOneLineTextCell),
                [SettingsCellName.AppVersion] = nameof(SettingsTwoLineTextCell),
                [SettingsCellName.DeleteAccount] = nameof(SettingsTwoLineTextCell)
            };

        /// <summary>
        /// Used on every platform other than Android, under the same two rules: a row name absent
        /// here throws KeyNotFoundException, and each value must name an entry in DataTemplates.
        /// </summary>
        protected virtual Dictionary<SettingsCellName, string> IOSTemplatesMap =>
            new Dictionary<SettingsCellName, string>
            {
                [SettingsCellName.AccountHeader] = nameof(SettingsHeaderIosCell),
                [SettingsCellName.UserName] = nameof(SettingsTwoTextsInLineCell),
                [SettingsCellName.RateThisApp] = nameof(SettingsOneLineTextCell),
                [SettingsCellName.TelephoneNumber] = nameof(SettingsTwoTextsInLineCell),
                [SettingsCellName.LogoutButton] = nameof(SettingsOneLineTextCell),
                [SettingsCellName.LogoutAllDevices] = nameof(SettingsOneLineTextCell),
                [SettingsCellName.ChangePin] = nameof(SettingsTwoTextsInLineCell),
                [SettingsCellName.AtvLoginPin] = nameof(SettingsOneLineTextCell),
                [SettingsCellName.ChangePassword] = nameof(SettingsTwoTextsInLineCell),
                [SettingsCellName.Devices] = nameof(SettingsTwoTextsInLineCell),
                [SettingsCellName.Country] = nameof(SettingsTwoTextsInLineCell),
                [SettingsCellName.PackagesHeader] = nameof(SettingsHeaderIosCell),
                [SettingsCellName.ProductsSection] = nameof(SettingsIosProductsSectionCell),
                [SettingsCellName.RestrictionHeader] = nameof(SettingsHeaderIosCell),
                [SettingsCellName.ParentalControl] = nameof(SettingsSwitchCell),
                [SettingsCellName.AgeLimit] = nameof(SettingsTwoTextsInLineCell),
                [SettingsCellName.PlaybackLimit] = nameof(SettingsTwoTextsInLineCell),
                [SettingsCellName.LockedChannels] = nameof(SettingsTwoTextsInLineCell),
                [SettingsCellName.AgreementsHeader] = nameof(SettingsHeaderIosCell),
                [SettingsCellName.Agreements] = nameof(SettingsTwoTextsInLineCell),
                [SettingsCellName.HelpHeader] = nameof(SettingsHeaderIosCell),
                [SettingsCellName.ReadMoreTwoLines] = nameof(SettingsTwoTextsInLineCell),
                [SettingsCellName.ReadMoreOneLine] = nameof(SettingsTwoTextsInLineCell),
                [SettingsCellName.AppVersion] = nameof(SettingsTwoTextsInLineCell),
                [SettingsCellName.DeleteAccount] = nameof(SettingsTwoLineTextCell)
            };

        /// <summary>
        /// Keys are the nameof cell type strings that the platform maps hold, so a type added to a
        /// map needs a matching entry here. Each access creates new DataTemplate objects, each
        /// building its cell from the given type.
        /// </summary>
        protected virtual IDictionary<string, DataTemplate> DataTemplates => new Dictionary<string, DataTemplate>
        {
            [nameof(SettingsButtonCell)] = new DataTemplate(typeof(SettingsButtonCell)),
            [nameof(SettingsHeaderAndroidCell)] = new DataTemplate(typeof(SettingsHeaderAndroidCell)),
            [nameof(SettingsHeaderIosCell)] = new DataTemplate(typeof(SettingsHeaderIosCell)),
            [nameof(SettingsOneLineTextCell)] = new DataTemplate(typeof(SettingsOneLineTextCell)),
            [nameof(SettingsDroidProductsSectionCell)] = new DataTemplate(typeof(SettingsDroidProductsSectionCell)),
            [nameof(SettingsIosProductsSectionCell)] = new DataTemplate(typeof(SettingsIosProductsSectionCell)),
            [nameof(SettingsSwitchCell)] = new DataTemplate(typeof(SettingsSwitchCell)),
            [nameof(SettingsTwoLineTextCell)] = new DataTemplate(typeof(SettingsTwoLineTextCell)),
            [nameof(SettingsTwoLineTextCellTmp)] = new DataTemplate(typeof(SettingsTwoLineTextCellTmp)),
            [nameof(SettingsTwoTextsInLineCell)] = new DataTemplate(typeof(SettingsTwoTextsInLineCell))
        };

        /// <summary>
        /// Keeps only the template half of the keyed result, so an item that is not a settings row
        /// yields null.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) => OnSelectKeyedTemplate(item).Item2;

        /// <summary>
        /// The result key is the row's enum name, not the cell type name. On Android, UserName
        /// gives ("UserName", a SettingsTwoLineTextCell template) and Country gives ("Country", the
        /// same kind of template), so keys stay distinct per row even when cell types repeat.
        /// </summary>
        public virtual (string, DataTemplate) OnSelectKeyedTemplate(Object item)
        {
            // Anything that is not a SettingsCellModel, null included, returns (null, null) before
            // any lookup.
            var itemWithCell = item as SettingsCellModel;
            if (itemWithCell == null)
                return (null, null);

            var settingsCellName = itemWithCell.SettingsCellName;
            // The test is an exact match against Device.Android, so iOS and any other runtime
            // platform fall through to the iOS map.
            var key = Device.RuntimePlatform == Device.Android ? AndroidTemplatesMap : IOSTemplatesMap;
            // Two chained indexers run here: row name to cell type name, then cell type name to
            // template. A gap in either table throws rather than returning null.
            return (settingsCellName.ToString(), DataTemplates[key[settingsCellName]]);
        }

        /// <summary>
        /// Keyed by cell type name, unlike the row-name keys from OnSelectKeyedTemplate. Each call
        /// returns a freshly built dictionary with new DataTemplate instances.
        /// </summary>
        public IDictionary<string, DataTemplate> GetAllDataTemplates() => DataTemplates;
    }
}
