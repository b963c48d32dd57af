/*
 * Asynchronously updates a thread-safe collection of standard settings cell models. It also
 * receives a callback that takes a BaseContentPage for setting the detail page.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Tiles.Models;
using System;
using System.Threading.Tasks;

namespace VellaTix.Sdk.XF.Services
{
    public interface ICustomSettingsService
    {
        Task UpdateSettingsCells(ThreadSafeObservableCollection<SettingsCellModel> standardCellsModels, Action<BaseContentPage> setDetailPage);
    }
}
