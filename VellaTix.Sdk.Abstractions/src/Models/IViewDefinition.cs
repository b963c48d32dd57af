/*
 * Describes a view: its template codename, its name, the Type to show, read-only data, where it
 * appears (menu, more page, context menu) and for which users.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using System;

namespace VellaTix.Sdk.Abstractions.Models
{
    public interface IViewDefinition
    {
        string TemplateCodename { get; set; }
        string Name { get; set; }
        Type ViewType { get; set; }
        ViewData Data { get; }
        bool IsInMenu { get; set; }
        bool IsInMorePage { get; set; }
        bool IsInContextMenu { get; set; }
        SectionTarget VisibilityForUser { get; set; }
    }
}
