/*
 * Non-generic view exposes a mapping's source and destination types; the generic form adds
 * covariant type parameters.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Mapper;

public interface IMapData<out TSource, out TDestination> : IMapData
{
}
public interface IMapData
{
	Type SourceType { get; }

	Type DestinationType { get; }
}
