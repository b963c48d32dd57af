namespace VellaTix.Sdk.Portable.Mapper
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using Abstractions.Mapper;
    using Extensions;
    using static Dordenor.Modules.Mobile.Logging.Contract;

    /// <summary>
    /// Holds one map entry per source and destination type pair; adding a map for an existing pair
    /// replaces the earlier one.
    /// </summary>
    public class MapperConfiguration : IMapperConfiguration, Dordenor.Sdk.Abstractions.Mapper.IMapperConfiguration
    {
        /// <summary>
        /// Static, so every configuration instance shares one lock and additions are serialized
        /// across all of them.
        /// </summary>
        static readonly SemaphoreSlim addSemaphoreSlim = new SemaphoreSlim(1, 1);
        readonly List<IMapData> mapDatas;
        readonly IMapData lastUsedMapData;

        public MapperConfiguration()
        {
            this.mapDatas = new List<IMapData>();
        }

        /// <summary>
        /// Adds the map action to the configuration.
        /// </summary>
        /// <param name="baseAction">The action that will execute at first.</param>
        /// <param name="customAction">The action that will execute at second if exists.</param>
        /// <typeparam name="TSource">Source type from which object will be mapped.</typeparam>
        /// <typeparam name="TDestination">Destination type to which object will be mapped.</typeparam>
        /// <exception cref="ArgumentNullException"></exception>
        public void AddMap<TSource, TDestination>(Action<TSource, TDestination> baseAction, Action<TSource, TDestination> customAction = null)
        {
            Requires<ArgumentNullException>(baseAction != null, $"MapperConfiguration->AddMap - {nameof(baseAction)} parameter is null.");
            var sourceType = typeof(TSource);
            var destinationType = typeof(TDestination);

            // If anything between Wait and Release throws, the semaphore is never released and
            // later AddMap calls block.
            addSemaphoreSlim.Wait();

            // Removal before adding keeps at most one entry per exact type pair, so lookups by
            // FirstOrDefault are unambiguous.
            var map = this.mapDatas.FirstOrDefault(m => m.SourceType == sourceType && m.DestinationType == destinationType);
            if (map != null)
            {
                this.mapDatas.Remove(map);
            }

            
            this.mapDatas.Add(new MapData<TSource, TDestination>(baseAction, customAction));
            addSemaphoreSlim.Release();
        }

        /// <summary>
        /// Gets the total map action for specified source and destination types.
        /// </summary>
        /// <param name="source">Source object.</param>
        /// <param name="destination">Destination object.</param>
        /// <param name="isMainMap">If <see cref="true"/> than the method will throw exception if specified map is not found.</param>
        /// <typeparam name="TSource">Source type from which object will be mapped.</typeparam>
        /// <typeparam name="TDestination">Destination type to which object will be mapped.</typeparam>
        /// <returns>Total map action.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public Action<TSource, TDestination> GetMapAction<TSource, TDestination>(TSource source, TDestination destination, bool isMainMap)
        {
            var mapData = this.GetMapData<TSource, TDestination>(isMainMap);
            // Delegate combination runs the base action first, then the custom one; a null custom
            // action leaves just the base, and a missing map yields null.
            return mapData?.BaseMapAction + mapData?.CustomMapAction;
        }

        /// <summary>
        /// Gets the total map action for specified source and destination types.
        /// </summary>
        /// <typeparam name="TSource">Source type from which object will be mapped.</typeparam>
        /// <typeparam name="TDestination">Destination type to which object will be mapped.</typeparam>
        /// <returns>Total map action.</returns>
        public Action<TSource, TDestination> GetMapAction<TSource, TDestination>()
        {
            var mapData = this.GetMapData<TSource, TDestination>(false);
            return mapData?.BaseMapAction + mapData?.CustomMapAction;
        }

        /// <summary>
        /// Gets the base map action for specified source and destination types.
        /// </summary>
        /// <typeparam name="TSource">Source type from which object will be mapped.</typeparam>
        /// <typeparam name="TDestination">Destination type to which object will be mapped.</typeparam>
        /// <returns>Base map action.</returns>
        public Action<TSource, TDestination> GetBaseMapAction<TSource, TDestination>()
        {
            return this.GetMapData<TSource, TDestination>(false)?.BaseMapAction;
        }

        /// <summary>
        /// Gets the custom map action for specified source and destination types.
        /// </summary>
        /// <typeparam name="TSource">Source type from which object will be mapped.</typeparam>
        /// <typeparam name="TDestination">Destination type to which object will be mapped.</typeparam>
        /// <returns>Custom map action.</returns>
        public Action<TSource, TDestination> GetCustomMapAction<TSource, TDestination>()
        {
            return this.GetMapData<TSource, TDestination>(false)?.CustomMapAction;
        }

        IMapData<TSource, TDestination> GetMapData<TSource, TDestination>(bool isMainMap)
        {
            IMapData<TSource, TDestination> mapData = null;
            
            var sourceType = typeof(TSource);
            var destinationType = typeof(TDestination);
            
            // This field is never assigned in the shown code, so it stays null and this branch
            // does not match.
            if (this.lastUsedMapData is IMapData<TSource, TDestination> m)
            {
                mapData = m;
            }
            else if (sourceType.IsGenericType)
            {
                var sourceGenericType = sourceType.GetGenericArguments().FirstOrDefault();
                if (sourceGenericType != null)
                {
                    // An exact match is taken first; otherwise the as-cast discards a found entry
                    // whose exact generic type differs, leaving mapData null in that case.
                    mapData = (this.mapDatas.FirstOrDefault(m => m.SourceType == sourceType && m.DestinationType == destinationType) ??
                               this.mapDatas.FirstOrDefault(m => m.SourceType.GetGenericArguments().FirstOrDefault() == sourceGenericType && m.DestinationType == destinationType)) as IMapData<TSource, TDestination>;
                }
            }
            else
            {
                mapData = this.mapDatas.FirstOrDefault(m => m.SourceType == sourceType && m.DestinationType == destinationType) as IMapData<TSource, TDestination>;
            }
            
            // Non-main lookups return null for a missing map instead of failing, which callers
            // treat as nothing to map.
            if (isMainMap)
            {
                Requires<ArgumentNullException>(mapData != null, $"MapperConfiguration->GetMapData - Could not find map for specified {nameof(sourceType)}: {sourceType} and {nameof(destinationType)}: {destinationType}.");
                Requires<ArgumentNullException>(mapData.BaseMapAction != null, $"MapperConfiguration->GetMap - MapAction for specified {nameof(sourceType)}: {sourceType} and {nameof(destinationType)}: {destinationType} is not defined.");
            }

            return mapData;
        }
    }
}
