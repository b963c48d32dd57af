/*
 * Pairs two mapping delegates for one TSource to TDestination route and records both types at
 * construction. Code holding only IMapData can then match an entry by type before casting back to
 * use its actions.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Mapper
{
	public class MapData<TSource, TDestination> : IMapData<TSource, TDestination>, IMapData
	{
		public Type SourceType { get; }

		public Type DestinationType { get; }

		public Action<TSource, TDestination> BaseMapAction { get; }

		public Action<TSource, TDestination> CustomMapAction { get; }

		/// <summary>
		/// Both delegates are stored as given, including null, and each takes the source and the
		/// destination object to fill.
		/// </summary>
		public MapData(Action<TSource, TDestination> baseMapAction, Action<TSource, TDestination> customMapAction)
		{
			SourceType = typeof(TSource);
			DestinationType = typeof(TDestination);
			BaseMapAction = baseMapAction;
			CustomMapAction = customMapAction;
		}
	}
}
