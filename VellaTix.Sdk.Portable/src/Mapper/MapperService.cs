namespace VellaTix.Sdk.Portable.Mapper
{
    using System;
    using System.Collections;
    using System.Threading.Tasks;
    using Abstractions.Mapper;
    using Extensions;

    /// <summary>
    /// Runs maps from the configuration; any failure is reported to Sentry and swallowed, so
    /// callers never see an exception and may get a partly filled or unfilled destination.
    /// </summary>
    public class MapperService : IMapper, Dordenor.Sdk.Abstractions.Mapper.IMapper
    {
        readonly IMapperConfiguration mapperConfiguration;

        public MapperService(IMapperConfiguration mapperConfiguration)
        {
            this.mapperConfiguration = mapperConfiguration;
        }

        /// <summary>
        /// Creates instance of destinationType and maps source object to it.
        /// </summary>
        /// <param name="sourceType">Type of source object.</param>
        /// <param name="destinationType">Type of destination object.</param>
        /// <param name="source">Object of source type.</param>
        /// <param name="isMainMap">If <see langword="true"/> than the method will throw exception if specified map is not found.</param>
        /// <returns>Destination object.</returns>
        public object Map(Type sourceType, Type destinationType, object source, bool isMainMap = true)
        {
            // Needs destinationType to have a public parameterless constructor; this call is
            // outside the try, so failures here do reach the caller.
            var destination = Activator.CreateInstance(destinationType);
            this.Map(sourceType, destinationType, source, destination, isMainMap);
            return destination;
        }

        /// <summary>
        /// Maps source object to destination object.
        /// </summary>
        /// <param name="sourceType">Type of source object.</param>
        /// <param name="destinationType">Type of destination object.</param>
        /// <param name="source">Object of source type.</param>
        /// <param name="destination">Object of destination type.</param>
        /// <param name="isMainMap">If <see langword="true"/> than the method will throw exception if specified map is not found.</param>
        public void Map(Type sourceType, Type destinationType, object source, object destination, bool isMainMap = true)
        {
            try
            {
                // Held as dynamic so the later GetMapAction calls bind their generic arguments to
                // the runtime types rather than object.
                dynamic sourceList = source;
                dynamic destinationList = destination;
                var list = sourceList as IList;
                var dList = destinationList as IList;
                if (list != null && dList != null)
                {
                    // Assumes the destination list type is generic with the item type as its first
                    // argument.
                    var destinationItemType = dList.GetType().GetGenericArguments()[0];
                    foreach (var item in list)
                    {
                        // Null source items are skipped, so the destination list can end up
                        // shorter than the source.
                        if (item == null)
                        {
                            continue;
                        }
                    
                        var sourceItem = item;
                        var destinationItem = Activator.CreateInstance(destinationItemType);
                        // Per-item lookups pass false, so an item without a map is added as a
                        // fresh, unfilled instance instead of aborting the list.
                        var mapper = this.mapperConfiguration.GetMapAction((dynamic)item, (dynamic)destinationItem, false);
                        if (mapper != null) mapper(sourceItem, destinationItem);

                        dList.Add(destinationItem);
                    }
                }
                else if ((list == null && dList == null) || (list != null && dList == null))
                {
                    var map = this.mapperConfiguration.GetMapAction((dynamic)sourceList, (dynamic)destinationList, isMainMap);
                    if (map != null) map(sourceList, destinationList);
                }
                else
                {
                    throw new ArgumentOutOfRangeException($"MapperService->Map - Both source and destination should be IList or they shouldn't be list at all. Source: {source.GetType()}, destination: {destination.GetType()}.");
                }
            }
            catch (Exception e)
            {
                // Fire-and-forget: the report runs in the background and this method returns
                // without waiting for it.
                Task.Run(() => e.SendToSentryAsync());
            }
        }

        /// <summary>
        /// Maps source object to destination object.
        /// </summary>
        /// <param name="source">Source object.</param>
        /// <param name="destination">Destination object.</param>
        /// <param name="isMainMap">If <see langword="true"/> than the method will throw exception if specified map is not found.</param>
        /// <typeparam name="TSource">Type from which data should be copies to <see cref="destination"/>.</typeparam>
        /// <typeparam name="TDestination">Type which data should be filled with source.</typeparam>
        public void Map<TSource, TDestination>(TSource source, TDestination destination, bool isMainMap = true)
        {
            this.Map(typeof(TSource), typeof(TDestination), source, destination, isMainMap);
        }

        /// <summary>
        /// Maps source to new instance of destination type.
        /// </summary>
        /// <param name="source">Source object.</param>
        /// <param name="isMainMap">If <see langword="true"/> than the method will throw exception if specified map is not found.</param>
        /// <typeparam name="TSource">Type from which data should be copied.</typeparam>
        /// <typeparam name="TDestination">Type which will be created and filled with <see cref="source"/> object data.</typeparam>
        /// <returns>Object of <see cref="TDestination"/> type.</returns>
        public TDestination Map<TSource, TDestination>(TSource source, bool isMainMap = true)
        {
            // Requires a parameterless constructor; the instance is returned even if mapping
            // failed and was only reported.
            var destination = Activator.CreateInstance<TDestination>();
            this.Map(source, destination, isMainMap);
            return destination;
        }
    }
}
