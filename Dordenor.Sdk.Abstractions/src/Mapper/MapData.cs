/*
 * Stores one source-to-destination mapping. The constructor records the generic argument types and
 * keeps both actions as given, so either action may be null; nothing here runs them.
 */
using System;

namespace Dordenor.Sdk.Abstractions.Mapper
{
	public class MapData<TSource, TDestination> : IMapData<TSource, TDestination>
	{
		public MapData(Action<TSource, TDestination> baseMapAction,
			Action<TSource, TDestination> customMapAction)
		{
			// The types come from the generic arguments, so a MapData<Base, Dto> reports Base even
			// when it is used for a derived source.
			SourceType = typeof(TSource);
			DestinationType = typeof(TDestination);

			BaseMapAction = baseMapAction;
			CustomMapAction = customMapAction;
		}

		public Type SourceType { get; }

		public Type DestinationType { get; }

		public Action<TSource, TDestination> BaseMapAction { get; }

		public Action<TSource, TDestination> CustomMapAction { get; }
	}
}
