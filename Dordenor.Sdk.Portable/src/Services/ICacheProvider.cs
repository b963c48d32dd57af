/*
 * Async cache contract whose entries are keyed by string. Each call is typed by a CacheObject type
 * and a data model type. The new() constraint lets an implementation create the CacheObject
 * itself. Overloads that take a type string require BaseTileDataModel, so only tile models can be
 * filtered by type. Single removal reports success as a bool, and bulk removal returns a count.
 * Stores take an expiration TimeSpan, which ClearExpiredAsync can later act on. ClearAsync covers
 * the whole cache, not one model type. The module registers AkavacheCacheProvider as the single
 * shared implementation.
 */
using Dordenor.Sdk.Abstractions.DataModels;
using Dordenor.Sdk.Portable.Data;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Portable.Services
{
    public interface ICacheProvider
    {
        Task<TDataModel> LoadAsync<TModuleCacheObject, TDataModel>(string key)
            where TModuleCacheObject : CacheObject, new()
            where TDataModel : BaseDataModel;

        Task<IEnumerable<TDataModel>> LoadAllAsync<TModuleCacheObject, TDataModel>()
            where TModuleCacheObject : CacheObject, new()
            where TDataModel : BaseDataModel;

        Task<IEnumerable<TDataModel>> LoadAllAsync<TModuleCacheObject, TDataModel>(string type)
            where TModuleCacheObject : CacheObject, new()
            where TDataModel : BaseTileDataModel;

        Task<IEnumerable<TDataModel>> LoadAllAsync<TModuleCacheObject, TDataModel>(IEnumerable<string> keys)
            where TModuleCacheObject : CacheObject, new()
            where TDataModel : BaseDataModel;

        Task<IEnumerable<TDataModel>> LoadAllAsync<TModuleCacheObject, TDataModel>(IEnumerable<string> keys, string type)
            where TModuleCacheObject : CacheObject, new()
            where TDataModel : BaseTileDataModel;

        /// <summary>
        /// Single removal returns a bool, while the RemoveAllAsync overloads return an int, so
        /// callers can compare the count with the number of keys they passed.
        /// </summary>
        Task<bool> RemoveAsync<TModuleCacheObject, TDataModel>(string key)
            where TModuleCacheObject : CacheObject, new()
            where TDataModel : BaseDataModel;

        Task<int> RemoveAllAsync<TModuleCacheObject, TDataModel>(IEnumerable<string> keys)
            where TModuleCacheObject : CacheObject, new()
            where TDataModel : BaseDataModel;

        Task<int> RemoveAllAsync<TModuleCacheObject, TDataModel>(IEnumerable<string> keys, string type)
            where TModuleCacheObject : CacheObject, new()
            where TDataModel : BaseTileDataModel;

        Task<int> RemoveAllAsync<TModuleCacheObject, TDataModel>()
           where TModuleCacheObject : CacheObject, new()
           where TDataModel : BaseDataModel;

        Task ClearAsync();

        Task ClearExpiredAsync();

        /// <summary>
        /// Each stored entry carries its own expiration, set from expirationTime when it is
        /// written.
        /// </summary>
        Task StoreAsync<TModuleCacheObject, TDataModel>(KeyValuePair<string, TDataModel> obj, System.TimeSpan expirationTime)
            where TModuleCacheObject : CacheObject, new()
            where TDataModel : BaseDataModel;

        Task StoreAllAsync<TModuleCacheObject, TDataModel>(IEnumerable<KeyValuePair<string, TDataModel>> objs, System.TimeSpan expirationTime)
            where TModuleCacheObject : CacheObject, new()
            where TDataModel : BaseDataModel;

        Task StoreAllAsync<TModuleCacheObject, TDataModel>(IEnumerable<KeyValuePair<string, TDataModel>> objs, string type, System.TimeSpan expirationTime)
            where TModuleCacheObject : CacheObject, new()
            where TDataModel : BaseTileDataModel;
    }
}
