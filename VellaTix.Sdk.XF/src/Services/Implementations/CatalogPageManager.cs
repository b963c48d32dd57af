/*
 * Chooses which catalog page type to open from two configuration switches, which are read once in
 * the constructor. Both switches on gives the combined catalog page, only the local switch gives
 * the local VOD page, only the other gives the VOD page, and both off gives null. Because the
 * flags are cached, GetCatalogPageType does not see configuration changes made after construction.
 */
using System;
using Dordenor.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// Менеджер страниц каталога.
    /// </summary>
    public class CatalogPageManager : ICatalogPageManager
    {
        private readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        private readonly bool areVodsLocalVisible;
        private readonly bool areVodsVisible;
        private readonly bool isCatalogVisible;

        /// <summary>
        /// Инициализирует новый объект типа <see cref="CatalogPageManager"/>.
        /// </summary>
        /// <param name="configurationContainer">Конфигурация.</param>
        public CatalogPageManager (IConfigurationContainer<TalladexSdkConfiguration> configurationContainer)
        {
            this.configurationContainer = configurationContainer;
            // At most one of the three flags can be true, so the order of the branches in
            // GetCatalogPageType does not change the outcome.
            isCatalogVisible = this.configurationContainer.Configuration.AreVodsLocalEnabled && this.configurationContainer.Configuration.AreVodsEnabled;
            areVodsVisible = !this.configurationContainer.Configuration.AreVodsLocalEnabled && this.configurationContainer.Configuration.AreVodsEnabled;
            areVodsLocalVisible = this.configurationContainer.Configuration.AreVodsLocalEnabled && !this.configurationContainer.Configuration.AreVodsEnabled;
        }

        /// <inheritdoc />
        public Type GetCatalogPageType()
        {
            // Stays null when both switches are off, so callers must handle a null type.
            Type result = null;
            if (isCatalogVisible)
            {
                result = typeof(Pages.CatalogPage);
            }
            else if (areVodsLocalVisible)
            {
                result = typeof(Pages.VodsLocalPage);
            }
            else if (areVodsVisible)
            {
                result = typeof(Pages.VodsPage);
            }

            return result;
        }
    }
}
