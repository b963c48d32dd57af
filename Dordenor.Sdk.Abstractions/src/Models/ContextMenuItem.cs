/*
 * Context menu entry: a name with a synchronous Action and an async ActionAsync, either of which
 * may be left null.
 */
using System;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Abstractions.Models
{
	public class ContextMenuItem
	{
		public string Name { get; set; }

		public Action Action { get; set; }

		public Func<Task> ActionAsync { get; set; }
	}
}
