using System;
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Models
{
	/// <summary>
	/// One configured view (page) of the app, as the pages configuration manager builds it.
	/// </summary>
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
