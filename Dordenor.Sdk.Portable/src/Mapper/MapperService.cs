/*
 * Runs registered map actions against objects, using dynamic dispatch so the generic lookup in the
 * map configuration is resolved with the objects' runtime types. Lists are mapped element by
 * element into new items of the destination list's type argument; other objects get a single map
 * action. Failures are not rethrown: they are reported to Sentry on a background task, and the
 * destination keeps whatever was filled so far.
 */
using Dordenor.Modules.Mobile.Logging;
using Dordenor.Sdk.Abstractions.Mapper;
using System;
using System.Collections;
using System.Threading.Tasks;
using Dordenor.Sdk.Portable.Extensions;
using Dordenor.Sdk.Portable.Sentry.Data;

namespace Dordenor.Sdk.Portable.Mapper
{
    public class MapperService : IMapper
    {
        private readonly IMapperConfiguration mapperConfiguration;

        public MapperService(IMapperConfiguration mapperConfiguration)
        {
            this.mapperConfiguration = mapperConfiguration;
        }

        public object Map(Type sourceType, Type destinationType, object source, bool isMainMap = true)
        {
            // The destination type needs a public parameterless constructor.
            var destination = Activator.CreateInstance(destinationType);
            Map(sourceType, destinationType, source, destination, isMainMap);
            return destination;
        }

        public void Map(Type sourceType, Type destinationType, object source, object destination, bool isMainMap = true)
        {
            try
            {
                dynamic sourceObject = source;
                dynamic destinationObject = destination;

                var sourceList = sourceObject as IList;
                var destinationList = destinationObject as IList;
                
                if (sourceList != null && destinationList != null)
                {
                    // Assumes a generic destination list, e.g. List<Bar> gives Bar as the item
                    // type.
                    var destinationListGenericType = destinationList.GetType().GetGenericArguments()[0];
                    foreach (var sourceItem in sourceList)
                    {
                        // Null source items are skipped rather than added, so the destination may
                        // end up shorter than the source.
                        if (sourceItem != null)
                        {
                            dynamic sourceValue = sourceItem;
                            dynamic destinationValue = Activator.CreateInstance(destinationListGenericType);

                            // Element maps are never main maps, so an item type without a
                            // registered map just adds a default-constructed item.
                            dynamic mapAction = mapperConfiguration.GetMapAction(sourceValue, destinationValue, false);
                            
                            if (mapAction != null)
                            {
                                mapAction(sourceValue, destinationValue);
                            }

                            destinationList.Add(destinationValue);
                        }
                    }
                }
                else if ((sourceList == null && destinationList == null) || sourceList != null && destinationList == null)
                {
                    dynamic mapAction = mapperConfiguration.GetMapAction(sourceObject, destinationObject, isMainMap);

                    if (mapAction != null)
                    {
                        mapAction(sourceObject, destinationObject);
                    }
                }
                else
                {
                    throw new ArgumentOutOfRangeException($"{nameof(MapperService)}->{nameof(Map)} - " +
                                                          $"Both source and destination should be {nameof(IList)} or they shouldn't be " +
                                                          $"list at all. Source: {source.GetType()}, destination: {destination.GetType()}.");
                }
            }
            catch (Exception e)
            {
                // Fire-and-forget: the report is not awaited, and the caller gets no exception.
                Task.Run(async () =>
                {
                    await e.SendToSentryAsync(ErrorLevel.Error);
                });
            }
        }

        public void Map<TSource, TDestination>(TSource source, TDestination destination, bool isMainMap = true)
        {
            Map(typeof(TSource), typeof(TDestination), source, destination, isMainMap);
        }

        public TDestination Map<TSource, TDestination>(TSource source, bool isMainMap = true)
        {
            // Needs TDestination to be constructible without arguments; the new instance is
            // returned even when mapping failed.
            var destination = Activator.CreateInstance<TDestination>();
            Map<TSource, TDestination>(source, destination, isMainMap);
            return destination;
        }
    }
}
