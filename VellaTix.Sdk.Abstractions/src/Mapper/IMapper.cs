/*
 * Maps between types either by runtime Type values or by generic parameters, each in two forms:
 * one returns a new destination and the other fills one already given. Every overload takes
 * isMainMap, which defaults to true.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Mapper
{
    public interface IMapper
    {
        #region Map DestinationType

        object Map(Type sourceType, Type destinationType, object source, bool isMainMap = true);

        void Map(Type sourceType, Type destinationType, object source, object destination, bool isMainMap = true);

        #endregion

        #region Map TDestination

        TDestination Map<TSource, TDestination>(TSource source, bool isMainMap = true);

        void Map<TSource, TDestination>(TSource source, TDestination destination, bool isMainMap = true);

        #endregion
    }
}
