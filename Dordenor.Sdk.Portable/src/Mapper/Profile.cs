/*
 * Base for mapping profiles: subclasses call CreateMap to register a reflection-based copier, plus
 * an optional custom action, with the shared map configuration. The copier walks source
 * properties, matches destination properties by name, and then assigns, converts numbers, skips,
 * or creates a fresh nested object and maps into it. Nested mapping goes back through
 * MapperService as a non-main map, so nested objects are filled only when their own type pair has
 * been registered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Dordenor.Sdk.Abstractions.Mapper;
using Dordenor.Sdk.Portable.Extensions;

namespace Dordenor.Sdk.Portable.Mapper
{
    public abstract class Profile
    {
        protected readonly IMapper mapperService;
        protected readonly IMapperConfiguration mapperConfiguration;

        public Profile(IMapper mapperService, IMapperConfiguration mapperConfiguration)
        {
            this.mapperService = mapperService;
            this.mapperConfiguration = mapperConfiguration;
        }

        /// <summary>
        /// The VellaTix.Sdk.XF profiles are given the VellaTix mapper (MapperService), which serves these interfaces too.
        /// </summary>
        public Profile(VellaTix.Sdk.Abstractions.Mapper.IMapper mapperService, VellaTix.Sdk.Abstractions.Mapper.IMapperConfiguration mapperConfiguration)
            : this((IMapper)mapperService, (IMapperConfiguration)mapperConfiguration)
        {
        }

        /// <summary>
        /// By default, declined type nested properties are not checked inside map method.
        /// That is because of potential infinite recursive loops occurring when mapping recursive variables.
        /// </summary>
        protected void CreateMap<TSource, TDestination>()
        {
            // Registers the default property copier with no custom step.
            CreateMap<TSource, TDestination>(null);
        }

        protected void CreateMap<TSource, TDestination>(Action<TSource, TDestination> customAction)
        {
            var sourceType = typeof(TSource);
            // Only constructed List<> types count as lists here; other collections take the
            // property-copy path.
            var isSourceList = sourceType.IsGenericType && sourceType.GetGenericTypeDefinition() == typeof(List<>);
            var destinationType = typeof(TDestination);
            var isDestinationList = destinationType.IsGenericType && destinationType.GetGenericTypeDefinition() == typeof(List<>);
            if (isSourceList && isDestinationList)
            {
                throw new ArgumentOutOfRangeException("Profile:CreateMap: You can not add map for source and destination of type IList.");
            }
            
            Action<TSource, TDestination> baseAction = null;
            // A List source with a non-list destination gets a no-op base action, so only the
            // custom action, if any, does the work when MapperService maps such a pair.
            if (!isSourceList)
            {
                baseAction = (source, destination) =>
                {
                    // Null on either side leaves the destination untouched.
                    if (source == null || destination == null)
                    {
                        return;
                    }

                    // Runtime types are read, so a derived source or destination exposes its extra
                    // properties as well.
                    var sourceProperties = GetAllProperties(source.GetType());
                    var destinationProperties = GetAllProperties(destination.GetType());

                    foreach (var sourceProperty in sourceProperties)
                    {
                        PropertyInfo destinationProperty = null;

                        try
                        {
                            var sourcePropertyValue = sourceProperty.GetValue(source);
                            // The first destination property with the same name is used; unmatched
                            // source properties are ignored.
                            destinationProperty =
                                destinationProperties.FirstOrDefault(d => d.Name == sourceProperty.Name);
                            if (destinationProperty == null)
                            {
                                continue;
                            }

                            // Identical types are assigned directly, so reference-type values end
                            // up shared between source and destination, not copied.
                            if (sourceProperty.PropertyType == destinationProperty.PropertyType)
                            {
                                destinationProperty.SetValue(destination, sourcePropertyValue);
                            }
                            else if (sourceProperty.PropertyType.IsNumeric() &&
                                     destinationProperty.PropertyType.IsNumeric()
                            )
                            {
                                //values are converted to the destination's underlying number type,
                                //otherwise type mismatch exception will be thrown
                                var targetType = Nullable.GetUnderlyingType(destinationProperty.PropertyType) ??
                                                 destinationProperty.PropertyType;
                                // For example, an int 5 going into a double? property is converted
                                // to the double 5.0; a null source value is written as null.
                                destinationProperty.SetValue(destination,
                                    sourcePropertyValue == null ? null : Convert.ChangeType(sourcePropertyValue, targetType));
                            }
                            else if (sourcePropertyValue is null ||
                                     destinationProperty.PropertyType.IsPrimitive ||
                                     destinationProperty.PropertyType.Equals(typeof(string)) ||
                                     destinationProperty.PropertyType.IsGenericType &&
                                     destinationProperty.PropertyType.GetGenericTypeDefinition() ==
                                     typeof(Nullable<>)
                            )
                            {
                                // Nulls and mismatched primitive, string or Nullable<> targets are
                                // left at the destination's current value.
                                continue;
                            }
                            else
                            {
                                dynamic sourcePropertyValueCopy = sourcePropertyValue;
                                // A new instance of the destination property's type is created, so
                                // that type needs a parameterless constructor or must be a value
                                // type.
                                dynamic initialTypeValue = Activator.CreateInstance(destinationProperty.PropertyType);

                                // Enumerables are special snowflakes, they need to be set to their initial, non null value before any mapping calls.
                                // MethodCalls without this call will live to bite you dearly.
                                destinationProperty.SetValue(destination, initialTypeValue, null);
                                if (sourcePropertyValueCopy is IList enumerableInstance)
                                {
                                    // An empty source list leaves the new empty instance in place
                                    // and skips the nested map call.
                                    if (enumerableInstance.Count == 0)
                                    {
                                        continue;
                                    }
                                }

                                // Maps as a non-main map, so a nested pair with no registered map
                                // is skipped silently instead of failing.
                                mapperService.Map(sourcePropertyValueCopy, initialTypeValue, false);
                            }


                        } catch (Exception e)
                        {
                            // A failing property is only written to the console, and the loop
                            // carries on with the next property.
                            Console.WriteLine("Profile:CreateMap Source: " + sourceType?.Name +
                                              ", Destination: " + destinationType?.Name +
                                              ", SourceProperty: " + sourceProperty?.Name +
                                              " (" + sourceProperty?.PropertyType.Name +
                                              "), DestinationProperty: " + destinationProperty?.Name +
                                              " (" + destinationProperty?.PropertyType.Name + ")" +
                                              ", Exception: " + e.Message);
                        }
                    }
                };
            }
            else
            {
                baseAction = (src, dest) => { };
            }

            // Registering the same source and destination types again replaces the earlier map.
            mapperConfiguration.AddMap(baseAction, customAction);
        }

        protected static IEnumerable<PropertyInfo> GetAllProperties(Type type)
        {
            // A null type yields no properties rather than throwing.
            return type == null ? Enumerable.Empty<PropertyInfo>() : type.GetRuntimeProperties();
        }
    }
}
