using System;

namespace VellaTix.Sdk.XF.Services
{
    /// <summary>
    /// Описывает сервис для управления страницами каталогов (Страница ТВ, страница видео и пр)
    /// </summary>
    public interface ICatalogPageManager
    {
        /// <summary>
        /// PageModel страницы
        /// </summary>
        Type GetCatalogPageType();
    }
}
