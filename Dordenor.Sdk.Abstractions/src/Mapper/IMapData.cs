/*
 * Mapping contract: the non-generic part exposes source and destination types, and the generic
 * part adds base and custom map actions.
 */
using System;
namespace Dordenor.Sdk.Abstractions.Mapper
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
