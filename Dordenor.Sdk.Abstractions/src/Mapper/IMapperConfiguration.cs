/*
 * Holds map actions for each source and destination type pair, where a base action and an optional
 * custom action are registered together and read back through the getters.
 */
using System;

namespace Dordenor.Sdk.Abstractions.Mapper
{
    public interface IMapperConfiguration
    {
        /// <summary>
        /// customAction defaults to null, so a map can be added with only its base action.
        /// </summary>
        void AddMap<TSource, TDestination>(Action<TSource, TDestination> baseAction, Action<TSource, TDestination> customAction = null);
        /// <summary>
        /// This overload also receives the source, the destination and the isMainMap flag, unlike
        /// the parameterless getters.
        /// </summary>
        Action<TSource, TDestination> GetMapAction<TSource, TDestination>(TSource source, TDestination destination, bool isMainMap);
        Action<TSource, TDestination> GetMapAction<TSource, TDestination>();
        Action<TSource, TDestination> GetBaseMapAction<TSource, TDestination>();
        Action<TSource, TDestination> GetCustomMapAction<TSource, TDestination>();
    }
}
