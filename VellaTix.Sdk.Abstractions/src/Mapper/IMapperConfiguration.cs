using System;

namespace VellaTix.Sdk.Abstractions.Mapper
{
    /// <summary>
    /// Stores mapping actions per source and destination type pair and hands them back for use.
    /// </summary>
    public interface IMapperConfiguration
    {
        /// <summary>
        /// The base action is required and the custom one defaults to null, so a caller may
        /// register only the base.
        /// </summary>
        void AddMap<TSource, TDestination>(Action<TSource, TDestination> baseAction, 
                                           Action<TSource, TDestination> customAction = null);

        /// <summary>
        /// Takes the same isMainMap flag that the IMapper overloads carry.
        /// </summary>
        Action<TSource, TDestination> GetMapAction<TSource, TDestination>(TSource source, TDestination destination, bool isMainMap);

        Action<TSource, TDestination> GetMapAction<TSource, TDestination>();

        Action<TSource, TDestination> GetBaseMapAction<TSource, TDestination>();

        Action<TSource, TDestination> GetCustomMapAction<TSource, TDestination>();
    }
}
