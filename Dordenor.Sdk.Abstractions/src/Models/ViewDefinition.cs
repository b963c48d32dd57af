/*
 * View definition: template codename, name, view type, menu placement flags and user visibility.
 * Data starts as an empty ViewData whose Config and Parameters are null, and it can't be replaced
 * from outside.
 */
using System;
using VellaTix.Contracts.Messages;

namespace Dordenor.Sdk.Abstractions.Models
{
	public class ViewDefinition : IViewDefinition
	{
		public string TemplateCodename { get; set; }

		public ViewData Data { get; private set; } = new ViewData();

		public string Name { get; set; }

		public Type ViewType { get; set; }

		public bool IsInMenu { get; set; }

		public bool IsInMorePage { get; set; }

		public bool IsInContextMenu { get; set; }
		
		public SectionTarget VisibilityForUser { get; set; }
	}
}
