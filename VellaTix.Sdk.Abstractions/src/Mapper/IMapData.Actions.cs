/*
 * Describes one mapping: source and destination types, plus base and custom actions that copy into
 * an existing destination.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Mapper
{
    public interface IMapData
    {
        Type SourceType { get; }
        Type DestinationType { get; }
    }

    public interface IMapData<TSource, TDestination> : IMapData
    {
        Action<TSource, TDestination> BaseMapAction { get; }
        Action<TSource, TDestination> CustomMapAction { get; }
    }
}
