/*
 * Asynchronous, string-keyed cache contract in which each call names two types. TModuleCacheObject
 * is a CacheObject with a parameterless constructor, and TDataModel is the stored model deriving
 * from BaseDataModel. Overloads that also take a type string require BaseTileDataModel, so tiles
 * can be stored, loaded and removed per tile type. Stores always take an expiration time, and
 * ClearExpiredAsync is a separate call from ClearAsync.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Portable.Data;

namespace VellaTix.Sdk.Portable.Services
{
    public interface ICacheProvider
    {
        /// <summary>
        /// Loads the single model stored under one key; the cancellation token defaults to none.
        /// </summary>
        Task<TDataModel> LoadAsync<TModuleCacheObject, TDataModel>(string key, CancellationToken cancellationToken = default)
            where TDataModel : BaseDataModel
            where TModuleCacheObject : CacheObject, new();

        Task<IEnumerable<TDataModel>> LoadAllAsync<TModuleCacheObject, TDataModel>(
            CancellationToken cancellationToken = default)
            where TDataModel : BaseDataModel
            where TModuleCacheObject : CacheObject, new();

        Task<IEnumerable<TDataModel>> LoadAllAsync<TModuleCacheObject, TDataModel>(string type,
            CancellationToken cancellationToken = default)
            where TDataModel : BaseTileDataModel
            where TModuleCacheObject : CacheObject, new();

        /// <summary>
        /// Loads models for several keys in one call; the tile variant below filters by type string
        /// as well.
        /// </summary>
        Task<IEnumerable<TDataModel>> LoadAllAsync<TModuleCacheObject, TDataModel>(IEnumerable<string> keys,
            CancellationToken cancellationToken = default)
            where TDataModel : BaseDataModel
            where TModuleCacheObject : CacheObject, new();

        Task<IEnumerable<TDataModel>> LoadAllAsync<TModuleCacheObject, TDataModel>(
            IEnumerable<string> keys, string type, CancellationToken cancellationToken = default)
            where TDataModel : BaseTileDataModel
            where TModuleCacheObject : CacheObject, new();

        /// <summary>
        /// RemoveAsync reports its result as a bool, whereas every RemoveAllAsync overload returns
        /// an int.
        /// </summary>
        Task<bool> RemoveAsync<TModuleCacheObject, TDataModel>(string key)
            where TDataModel : BaseDataModel
            where TModuleCacheObject : CacheObject, new();

        Task<int> RemoveAllAsync<TModuleCacheObject, TDataModel>(IEnumerable<string> keys)
            where TDataModel : BaseDataModel
            where TModuleCacheObject : CacheObject, new();

        Task<int> RemoveAllAsync<TModuleCacheObject, TDataModel>(IEnumerable<string> keys, string type)
            where TDataModel : BaseTileDataModel
            where TModuleCacheObject : CacheObject, new();

        /// <summary>
        /// Takes no keys, only the two type arguments.
        /// </summary>
        Task<int> RemoveAllAsync<TModuleCacheObject, TDataModel>()
            where TDataModel : BaseDataModel
            where TModuleCacheObject : CacheObject, new();

        Task ClearAsync();

        Task ClearExpiredAsync();

        /// <summary>
        /// StoreAsync takes one key/value pair, while the StoreAllAsync overloads take many that
        /// share one expiration TimeSpan.
        /// </summary>
        Task StoreAsync<TModuleCacheObject, TDataModel>(KeyValuePair<string, TDataModel> obj,
            System.TimeSpan expirationTime) where TDataModel : BaseDataModel where TModuleCacheObject : CacheObject, new();

        Task StoreAllAsync<TModuleCacheObject, TDataModel>(IEnumerable<KeyValuePair<string, TDataModel>> objs,
            System.TimeSpan expirationTime) where TDataModel : BaseDataModel where TModuleCacheObject : CacheObject, new();

        Task StoreAllAsync<TModuleCacheObject, TDataModel>(IEnumerable<KeyValuePair<string, TDataModel>> objs, string type,
            System.TimeSpan expirationTime) where TDataModel : BaseTileDataModel where TModuleCacheObject : CacheObject, new();
    }
}
