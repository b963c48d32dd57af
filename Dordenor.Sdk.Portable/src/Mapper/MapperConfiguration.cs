/*
 * Stores map actions keyed by source and destination type and hands them back as delegates.
 * Profile registers pairs of base and custom actions through AddMap, and MapperService fetches the
 * combined delegate through GetMapAction before invoking it on real objects. Registering the same
 * type pair again replaces the earlier entry. Lookups go through GetMapData, which demands that a
 * map exists when the call is for a main map.
 */
using Dordenor.Modules.Mobile.Logging;
using Dordenor.Sdk.Abstractions.Mapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Dordenor.Sdk.Portable.Mapper
{
    public class MapperConfiguration : IMapperConfiguration
    {
        /// <summary>
        /// Static, so adds on every configuration instance are serialized through one lock.
        /// </summary>
        private static readonly SemaphoreSlim addSemaphoreSlim = new SemaphoreSlim(1, 1);
        private readonly List<IMapData> mapDatas;
        private IMapData lastUsedMapData;

        public MapperConfiguration()
        {
            mapDatas = new List<IMapData>();
        }

        public void AddMap<TSource, TDestination>(Action<TSource, TDestination> baseAction,
            Action<TSource, TDestination> customAction = null)
        {
            // A base action is mandatory; the custom one may be null.
            Contract.Requires<ArgumentNullException>(baseAction != null,
                $"{nameof(MapperConfiguration)}->{nameof(AddMap)} - {nameof(baseAction)} parameter is null.");

            var sourceType = typeof(TSource);
            var destinationType = typeof(TDestination);

            // The remove-then-add below runs under the lock, so two adds of the same pair cannot
            // leave duplicate entries.
            addSemaphoreSlim.Wait();
            var existingMap =
                mapDatas.FirstOrDefault(m => m.SourceType == sourceType && m.DestinationType == destinationType);
            if (existingMap != null)
            {
                mapDatas.Remove(existingMap);
            }

            mapDatas.Add(new MapData<TSource, TDestination>(baseAction, customAction));
            addSemaphoreSlim.Release();
        }

        public Action<TSource, TDestination> GetMapAction<TSource, TDestination>(TSource source,
            TDestination destination, bool isMainMap)
        {
            var mapData = GetMapData<TSource, TDestination>(isMainMap);
            // Delegate addition runs the base action and then the custom one; a null custom action
            // leaves just the base, and a missing map gives null. The source and destination
            // arguments only supply their types.
            return mapData?.BaseMapAction + mapData?.CustomMapAction;
        }

        public Action<TSource, TDestination> GetMapAction<TSource, TDestination>()
        {
            // Not a main map, so a missing pair yields null instead of failing.
            var mapData = GetMapData<TSource, TDestination>(false);
            return mapData?.BaseMapAction + mapData?.CustomMapAction;
        }

        public Action<TSource, TDestination> GetBaseMapAction<TSource, TDestination>()
        {
            return GetMapData<TSource, TDestination>(false)?.BaseMapAction;
        }

        public Action<TSource, TDestination> GetCustomMapAction<TSource, TDestination>()
        {
            return GetMapData<TSource, TDestination>(false)?.CustomMapAction;
        }

        private IMapData<TSource, TDestination> GetMapData<TSource, TDestination>(bool isMainMap)
        {
            IMapData<TSource, TDestination> mapData = null;
            var sourceType = typeof(TSource);
            var destinationType = typeof(TDestination);

            if (lastUsedMapData is IMapData<TSource, TDestination> lastMapData)
            {
                mapData = lastMapData;
            }
            else if (sourceType.IsGenericType)
            {
                // Generic sources are matched by exact type first, then by their first type
                // argument alone; for example, List<Foo> and ObservableCollection<Foo> both match
                // a map registered with List<Foo> as source.
                var sourceGenericType = sourceType.GetGenericArguments().FirstOrDefault();
                if (sourceGenericType != null)
                {
                    // An exact registration is preferred; the first-type-argument match is only a
                    // fallback, and the first entry in registration order wins.
                    mapData = (mapDatas.FirstOrDefault(m =>
                                   m.SourceType == sourceType && m.DestinationType == destinationType) ??
                               mapDatas.FirstOrDefault(m =>
                                   m.SourceType.GetGenericArguments().FirstOrDefault() == sourceGenericType &&
                                   m.DestinationType == destinationType))
                        as IMapData<TSource, TDestination>;
                }
            }
            else
            {
                // Non-generic sources need an exact match on both types.
                mapData = mapDatas.FirstOrDefault(m => m.SourceType == sourceType && m.DestinationType == destinationType) 
                          as IMapData<TSource, TDestination>;
            }

            // For a main map the lookup must succeed and carry a base action, otherwise the
            // Contract.Requires checks fail with a message naming both types.
            if (isMainMap)
            {
                Contract.Requires<ArgumentNullException>(mapData != null,
                    $"{nameof(MapperConfiguration)}->{nameof(GetMapData)} - Could not find map for specified {nameof(sourceType)}: {sourceType} and {nameof(destinationType)}: {destinationType}.");
                Contract.Requires<ArgumentNullException>(mapData.BaseMapAction != null,
                    $"{nameof(MapperConfiguration)}->GetMap - MapAction for specified {nameof(sourceType)}: {sourceType} and {nameof(destinationType)}: {destinationType} is not defined.");
            }

            return mapData;
        }
    }
}
