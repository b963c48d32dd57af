/*
 * Registers views from a PlatformPagesConfigItems and exposes read-only definitions for all views,
 * current tabs, the more page and the context menu.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Services
{
	/// <summary>
	/// T is covariant, so a manager of a derived definition type can be used wherever one of
	/// IViewDefinition is expected.
	/// </summary>
	public interface IViewsConfigurationManager<out T> 
		where T : IViewDefinition
	{
		void RegisterViews(PlatformPagesConfigItems platformPagesConfig);

		IEnumerable<T> ViewsDefinitions { get; }

		IEnumerable<T> CurrentTabViewsDefinitions { get; }

		IEnumerable<T> CurrentMorePageViewsDefinitions { get; }
		
		IEnumerable<T> CurrentContextMenuViewsDefinitions { get; }

		T ContextMenuDefinition { get; }
	}
}
